<%@ Page Language="C#" Inherits="Rest_Member_RestManage_MemberTemplate" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:Repeater ID="rep" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
</form>
</body>
</html>
