<%@ Page Language="C#" %>
<%@ Register Src="~/Controls/MyDelivery/MyAddress.ascx" TagPrefix="t" TagName="D" %>
<%@ Register Src="~/Controls/Member/UserInfoUpdate.ascx" TagPrefix="t" TagName="E" %>
<html><head runat="server"><meta charset="utf-8" /><title>t</title></head><body><form id="form1" runat="server">
<div id="boxD"><t:D ID="D1" runat="server" /></div><hr/>
<div id="boxE"><t:E ID="E1" runat="server" /></div>
</form></body></html>
