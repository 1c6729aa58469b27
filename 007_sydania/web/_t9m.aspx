<%@ Page Language="C#" %>
<%@ Register Src="~/Template/default/controls/Member/MemberLogin.ascx" TagPrefix="t" TagName="M" %>
<html><head runat="server"><meta charset="utf-8" /><title>t</title></head><body><form id="form1" runat="server">
<t:M ID="M1" runat="server" />
</form></body></html>
