<%@ Page Language="C#" %>
<%@ Register Src="~/Controls/Member/UserLoginInfo.ascx" TagPrefix="t" TagName="A" %>
<%@ Register Src="~/Controls/Member/DefaultUserLogin.ascx" TagPrefix="t" TagName="B" %>
<%@ Register Src="~/Controls/MyDelivery/UserLogin.ascx" TagPrefix="t" TagName="C" %>
<%@ Register Src="~/Controls/MyDelivery/MyAddress.ascx" TagPrefix="t" TagName="D" %>
<html><head runat="server"><meta charset="utf-8" /><title>t</title></head><body><form id="form1" runat="server">
<div id="boxA"><t:A ID="A1" runat="server" /></div><hr/>
<div id="boxB"><t:B ID="B1" runat="server" /></div><hr/>
<div id="boxC"><t:C ID="C1" runat="server" /></div><hr/>
<% if (Request.QueryString["d"] != null) { %><div id="boxD"></div><% } %>
</form></body></html>
