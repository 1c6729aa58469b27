<%@ Control Language="C#" Inherits="sydania.Controls.Rest.RestStyleShow" %>
<div id="divName" runat="server"></div>
<div id="divNote" runat="server"></div>
