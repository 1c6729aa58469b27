<%@ Control Language="C#" Inherits="Controls_Shop_OnePrice" %>
<a id="lnkOnePrice" runat="server"></a>
<input type="hidden" id="hidOnePriceBeginTime" runat="server" />
<input type="hidden" id="hidOnePriceEndTime" runat="server" />
<div id="divOnePriceNo" runat="server"></div>
<div id="divOnePriceImg" runat="server"></div>
<div id="divOnePriceMeal" runat="server"></div>
<img id="imgMeal" runat="server" />
<div id="divMealName" runat="server"></div>
