<%@ Control Language="C#" Inherits="Controls_Shop_OnePrice" %>
<div id="divOnePriceMeal" runat="server">
<h3>一口价</h3>
<img id="imgMeal" runat="server" />
<div id="divMealName" runat="server"></div>
<input type="hidden" id="hidOnePriceBeginTime" runat="server" value="00:00" />
<input type="hidden" id="hidOnePriceEndTime" runat="server" value="23:59" />
<div id="divOnePriceImg" runat="server">
<a id="lnkOnePrice" runat="server" href="/Shop/OnePrice/InputOrderInfo.aspx?restId={0}" onclick="return CheckOnePrice();">立即抢购</a>
<script type="text/javascript">
function CheckOnePrice() {
    var msgs = { "-1": "请您先登录再抢购一口价套餐！", "-2": "本店今天没有一口价套餐。", "-3": "现在不在一口价抢购时间内。",
        "-4": "您今天已经订过一份一口价套餐了，明天再来吧！", "-5": "今天的一口价套餐已经订完了，明天再来吧！" };
    if (Controls_Shop_OnePrice.IsLogin().value <= 0) { alert(msgs["-1"]); return false; }
    var res = Controls_Shop_OnePrice.CheckOnePrice(<%= RestID %>, document.getElementById("<%= hidOnePriceBeginTime.ClientID %>").value,
        document.getElementById("<%= hidOnePriceEndTime.ClientID %>").value);
    if (res.error) { alert(res.error.Message); return false; }
    if (res.value != "1") { alert(msgs[res.value]); return false; }
    return confirm(Controls_Shop_OnePrice.GetNickname().value + "，您可以抢购今天的一口价套餐，现在去填写订单吗？");
}
</script>
</div>
<div id="divOnePriceNo" runat="server">每天<%= hidOnePriceBeginTime.Value %>至<%= hidOnePriceEndTime.Value %>抢购一口价套餐，现在不在抢购时间内。</div>
</div>
