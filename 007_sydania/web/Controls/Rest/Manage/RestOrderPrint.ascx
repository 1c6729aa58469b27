<%@ Control Language="C#" Inherits="Controls_Rest_Manage_RestOrderPrint" %>
<div id="divContent" runat="server"></div>
<div id="divDemo" runat="server"></div>
