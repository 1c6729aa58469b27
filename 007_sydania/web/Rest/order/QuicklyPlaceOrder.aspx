<%@ Page Language="C#" Inherits="Rest_order_QuicklyPlaceOrder" ValidateRequest="false" %>
<%@ Register Src="~/Controls/BriefnessTop.ascx" TagPrefix="uc" TagName="Controls_BriefnessTop" %>
<%@ Register Src="~/Controls/Shop/BottomNo51la1.ascx" TagPrefix="uc" TagName="Controls_Shop_BottomNo51la1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div id="ar" runat="server"></div>
<uc:Controls_BriefnessTop ID="BriefnessTop1" runat="server" />
<input type="hidden" id="MealBox_thistime" runat="server" />
<div id="divDemo" runat="server"></div>
<input type="text" id="tbMobileS" runat="server" />
<input type="text" id="tbMobile" runat="server" />
<input type="text" id="tbPhone" runat="server" />
<input type="text" id="tbExtension" runat="server" />
<input type="text" id="tbName" runat="server" />
<asp:TextBox ID="tbArea" runat="server" />
<input type="text" id="tbAddress" runat="server" />
<span id="spDeliverDate" runat="server"></span>
<span id="spDeliverDateShow" runat="server"></span>
<select id="ddlDeliverTime" runat="server"></select>
<asp:TextBox ID="tbNote" runat="server" />
<div id="restPromises" runat="server"></div>
<asp:Label ID="lblrestId" runat="server" />
<input type="hidden" id="hdweekcount" runat="server" />
<div id="order" runat="server"></div>
<div id="week" runat="server"></div>
<div id="divContent" runat="server"></div>
<uc:Controls_Shop_BottomNo51la1 ID="BottomNo51la1_1" runat="server" />
</form>
</body>
</html>
