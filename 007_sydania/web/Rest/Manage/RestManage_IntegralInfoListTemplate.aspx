<%@ Page Language="C#" Inherits="Rest_Manage_RestManage_IntegralInfoListTemplate" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblMsg" runat="server" />
<asp:Label ID="lblInfo" runat="server" />
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:Repeater ID="rep" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
<asp:Label ID="lblSource0" runat="server" />
<asp:Label ID="lblSource1" runat="server" />
<asp:Label ID="lblSource2" runat="server" />
<asp:Label ID="lblSource_1" runat="server" />
<asp:Label ID="lblSource_2" runat="server" />
<asp:Label ID="lblSourceOther" runat="server" />
</form>
</body>
</html>
