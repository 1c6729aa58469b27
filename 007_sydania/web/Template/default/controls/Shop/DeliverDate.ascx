<%@ Control Language="C#" Inherits="Controls_Shop_DeliverDate" %>
<asp:Label ID="restId" runat="server" Visible="false" />
<input type="hidden" id="hdweekcount" runat="server" />
<div>送餐日期：今天是周<%= todayweknum %>　<span id="order" runat="server"></span></div>
<ul id="week" runat="server"></ul>
<script type="text/javascript">
var DeliverDate_WeekDay = [<%= WeekDayStr %>];
function MenuChang(index) {
    if (window.DeliverMenu_Load) DeliverMenu_Load(DeliverDate_WeekDay[index - 1]);
}
</script>
