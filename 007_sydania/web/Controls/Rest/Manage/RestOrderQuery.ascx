<%@ Control Language="C#" Inherits="Controls_Rest_Manage_RestOrderQuery" %>
<input type="text" id="tbDate" runat="server" />
<asp:DropDownList ID="ddlMonth" runat="server" />
<asp:DropDownList ID="ddlRest" runat="server" />
