<%@ Control Language="C#" Inherits="sydania.Web.Controls.Shop.MealBox" %>
<input type="hidden" id="MealBox_thistime" runat="server" />
<input type="text" id="tbName" runat="server" />
<input type="text" id="tbMobile" runat="server" />
<input type="text" id="tbPhone" runat="server" />
<input type="text" id="tbExtension" runat="server" />
<input type="text" id="tbAddress" runat="server" />
<span id="spDeliverDateShow" runat="server"></span>
<select id="ddlDeliverTime" runat="server"></select>
<span id="spDeliverDate" runat="server"></span>
<asp:TextBox ID="tbNote" runat="server" />
<div id="restPromises" runat="server"></div>
