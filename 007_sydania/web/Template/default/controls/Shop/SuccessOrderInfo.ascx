<%@ Control Language="C#" Inherits="Template_Default_Controls_Shop_SuccessOrderInfo" %>
<asp:PlaceHolder ID="phInfo" runat="server"></asp:PlaceHolder>
<h2>订餐成功</h2>
<p><%= UserName %>，您好！您的订单已经提交到 <a href="/Rest/<%= RestID %>.shtml"><%= RestName %></a> <%= RatePath %></p>
<table>
<tr><th>订单号：</th><td>#<%= OrderID %></td></tr>
<tr><th>订单内容：</th><td><div id="orderCount" runat="server"></div></td></tr>
<tr><th>送餐时间：</th><td><%= DeliverDateString %></td></tr>
<tr><th>订单金额：</th><td><div id="totanddelivery" runat="server"></div></td></tr>
<tr><th>订单状态：</th><td><span id="spState"></span> <a href="javascript:void(0)" onclick="GetOrderState()">刷新状态</a></td></tr>
<tr><th>订单积分：</th><td>
<div id="divstate1" runat="server">本单可获积分：<span id="spnTotalIntegral" runat="server"></span><span id="spactiveGet" runat="server"></span></div>
<div id="divstate3" runat="server">您还未登录，本单积分为0分<%= WhyMsg %><div id="msg" style="display:none">登录后下单才有积分赠送。</div></div>
</td></tr>
<tr><th>催餐电话：</th><td><div id="cuican" runat="server"></div></td></tr>
</table>
<p><a href="/UserRate/UserRate.aspx?orderId=<%= OrderID %>"><span id="lblToRate" runat="server"></span></a>
&nbsp;<a id="orderlink" runat="server">查看我的订单</a>
&nbsp;<a href="/Rest/<%= RestID %>.shtml">继续订餐</a></p>
<h3>我今天的订单</h3>
<div id="OrderList" runat="server"></div>
<input type="hidden" id="hidOrderAmount" runat="server" value="5" />
<input type="hidden" id="deldate" runat="server" />
<input type="hidden" id="deltime" runat="server" />
<script type="text/javascript">
function GetOrderState() {
    Template_Default_Controls_Shop_SuccessOrderInfo.GetState(<%= OrderID %>, function (res) {
        document.getElementById("spState").innerHTML = res.error ? res.error.Message : res.value;
    });
}
function ShowMsg(id) { document.getElementById(id).style.display = "block"; }
function CloseMsg() { document.getElementById("msg").style.display = "none"; }
GetOrderState();
</script>
