<%@ Control Language="C#" Inherits="sydania.Controls.Rest.RestStyleShow" %>
<h3 id="divName" runat="server"></h3>
<div id="divNote" runat="server"></div>
