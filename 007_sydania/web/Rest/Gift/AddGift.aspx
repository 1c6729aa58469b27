<%@ Page Language="C#" Inherits="Rest_Gift_AddGift" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<FCKeditorV2:FCKeditor ID="FCKNote" runat="server" />
<asp:DropDownList ID="giftclass" runat="server" />
<asp:TextBox ID="giftname" runat="server" />
<asp:TextBox ID="txtSort" runat="server" />
<asp:TextBox ID="giftnum" runat="server" />
<asp:TextBox ID="giftexpend" runat="server" />
<asp:TextBox ID="giftworth" runat="server" />
<asp:RadioButton ID="rdIsShow" runat="server" />
<asp:RadioButton ID="RdIsHide" runat="server" />
<Upload:InputFile ID="InputFile1" runat="server" />
</form>
</body>
</html>
