<%@ Page Language="C#" Inherits="Rest_Gift_EditGift" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="lblID" runat="server" />
<asp:TextBox ID="giftname" runat="server" />
<asp:DropDownList ID="giftclass" runat="server" />
<asp:TextBox ID="giftexpend" runat="server" />
<asp:TextBox ID="giftspread" runat="server" />
<asp:TextBox ID="giftworth" runat="server" />
<asp:TextBox ID="giftnum" runat="server" />
<asp:TextBox ID="txtUserValue" runat="server" />
<asp:RadioButton ID="rdIsShow" runat="server" />
<asp:RadioButton ID="RdIsHide" runat="server" />
<asp:TextBox ID="txtSort" runat="server" />
<asp:Image ID="Image1" runat="server" />
<FCKeditorV2:FCKeditor ID="FCKNote" runat="server" />
<Upload:InputFile ID="InputFile1" runat="server" />
</form>
</body>
</html>
