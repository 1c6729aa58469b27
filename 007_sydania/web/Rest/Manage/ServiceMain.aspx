<%@ Page Language="C#" Inherits="Rest_Manage_ServiceMain" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="Nickname" runat="server" />
<div id="TheOrder" runat="server"></div>
<div id="UserMsg" runat="server"></div>
<div id="UserCp" runat="server"></div>
<span id="spState" runat="server"></span>
<span id="spOrderState" runat="server"></span>
<input type="hidden" id="hduserid" runat="server" />
<asp:Label ID="lblCurrentVersion" runat="server" />
<asp:HyperLink ID="lnkNewVersion" runat="server" />
</form>
</body>
</html>
