<%@ Page Language="C#" Inherits="User_ModifyBasicInfo" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblName" runat="server" />
<asp:RadioButton ID="rdoSex0" runat="server" />
<asp:RadioButton ID="rdoSex1" runat="server" />
<asp:TextBox ID="tbUserName" runat="server" />
<asp:TextBox ID="tbTel" runat="server" />
<asp:TextBox ID="tbPhone" runat="server" />
<asp:TextBox ID="tbMSN" runat="server" />
<asp:TextBox ID="tbQQ" runat="server" />
<asp:Label ID="lblEmail" runat="server" />
<Upload:InputFile ID="InputFile1" runat="server" />
<input type="hidden" id="hidType" runat="server" />
<asp:LinkButton ID="lbt2" runat="server" OnClick="lbt2_Click" Text="lbt2" />
<asp:LinkButton ID="lbt3" runat="server" OnClick="lbt3_Click" Text="lbt3" />
<asp:LinkButton ID="lbt4" runat="server" OnClick="lbt4_Click" Text="lbt4" />
<div id="divInfo1" runat="server"></div>
<div id="divInfo2" runat="server"></div>
<div id="divInfo3" runat="server"></div>
</form>
</body>
</html>
