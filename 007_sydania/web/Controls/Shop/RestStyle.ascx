<%@ Control Language="C#" Inherits="Controls_Shop_RestStyle" %>
<div id="divRestStyle" runat="server"></div>
<asp:DropDownList ID="ddlRestStyle" runat="server" />
