<%@ Page Language="C#" Inherits="Shop_Bulletin" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phBulletinClass" runat="server"></asp:PlaceHolder>
</form>
</body>
</html>
