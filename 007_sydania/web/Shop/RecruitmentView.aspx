<%@ Page Language="C#" Inherits="Shop_RecruitmentView" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phRecruitmentView" runat="server"></asp:PlaceHolder>
</form>
</body>
</html>
