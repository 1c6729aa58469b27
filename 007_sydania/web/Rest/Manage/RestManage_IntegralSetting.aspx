<%@ Page Language="C#" Inherits="Rest_Manage_RestManage_IntegralSetting" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblLoginIntegral" runat="server" />
<asp:TextBox ID="txtLoginIntegral" runat="server" />
<asp:Button ID="btnLoginIntegralSave" runat="server" Text="btnLoginIntegralSave" />
<asp:Button ID="btnLoginIntegralCancle" runat="server" OnClick="btnLoginIntegralCancle_Click" Text="btnLoginIntegralCancle" />
<asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click" Text="LinkButton1" />
<asp:Label ID="lblSuitIntegral" runat="server" />
<asp:TextBox ID="txtSuitIntegral" runat="server" />
<asp:Button ID="btnSuitIntegralSave" runat="server" OnClick="btnSuitIntegralSave_Click" Text="btnSuitIntegralSave" />
<asp:Button ID="btnSuitIntegralCancle" runat="server" OnClick="btnSuitIntegralCancle_Click" Text="btnSuitIntegralCancle" />
<asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click" Text="LinkButton2" />
<asp:Label ID="lblOrderFalse" runat="server" />
<asp:TextBox ID="txtOrderFalse" runat="server" />
<asp:Button ID="btnOrderFalseSave" runat="server" OnClick="btnOrderFalseSave_Click" Text="btnOrderFalseSave" />
<asp:Button ID="btnOrderFalseCancle" runat="server" OnClick="btnOrderFalseCancle_Click" Text="btnOrderFalseCancle" />
<asp:LinkButton ID="LinkButton3" runat="server" OnClick="LinkButton3_Click" Text="LinkButton3" />
<asp:Repeater ID="Repeater1" runat="server"><ItemTemplate></ItemTemplate></asp:Repeater>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:Label ID="lblID" runat="server" />
</form>
</body>
</html>
