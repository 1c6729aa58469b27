<%@ Control Language="C#" Inherits="Controls_Shop_DeliverAddress" %>
<asp:Literal ID="ltlTypeName" runat="server" />
