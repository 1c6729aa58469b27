<%@ Page Language="C#" Inherits="User_Gift_GiftList" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>积分商城</title>
<link rel="stylesheet" type="text/css" id="lnkTB" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkP" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkLib" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkKC" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkCT" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkNKC" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkUT" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkCSS" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkJFSC" runat="server" />
</head>
<body>
<form id="form1" runat="server">
<div id="Band" runat="server">
<asp:PlaceHolder ID="phTop" runat="server"></asp:PlaceHolder>
<h3>积分商城</h3>
<div id="divInt" runat="server">
<span id="lblUserName" runat="server"></span>，您的累计积分：<span id="lblTotalIntegral" runat="server"></span>　已用积分：<span id="lblUsedIntegral" runat="server"></span>　可用积分：<span id="lblExpendIntegral" runat="server"></span>
<a href="/User/Gift/IntegralUserExchange.aspx">我的兑换记录</a>
</div>
<div id="divIntNotLogin" runat="server">您还没有登录，<a href="/Member/Login.aspx">登录</a>后才能兑换礼品。</div>
<div id="divDemo" runat="server">您还没有申请积分商城授权！</div>
<input type="hidden" id="gifClass" runat="server" />
<table id="giftClassTable" runat="server" border="1"><tr><td id="tdGiftClass"></td></tr></table>
<p><label><input type="checkbox" id="chkMyGift" onclick="ShowGiftPage(null, 1)" />只看我的积分能兑换的礼品</label></p>
<div id="divInfo" runat="server">
<div id="divGiftList"></div>
<div id="divGiftInfo"></div>
<h4>推荐礼品</h4>
<div id="divCommend"></div>
</div>
<asp:PlaceHolder ID="phBottom" runat="server"></asp:PlaceHolder>
</div>
</form>
<script type="text/javascript">
function LoadHtml(url, divId) {
    var xhr = new XMLHttpRequest();
    xhr.open("GET", url, true);
    xhr.onreadystatechange = function () {
        if (xhr.readyState == 4) document.getElementById(divId).innerHTML = xhr.responseText;
    };
    xhr.send(null);
}
function LoadClass() {
    var res = User_Gift_GiftList.getClass();
    if (res.error) { alert(res.error.Message); return; }
    var html = "<a href='javascript:SelectClass(-1)'>全部礼品</a>";
    var rows = res.value.Rows;
    for (var i = 0; i < rows.length; i++)
        html += "　<a href='javascript:SelectClass(" + rows[i].id + ")'>" + rows[i].ClassName + "</a>";
    document.getElementById("tdGiftClass").innerHTML = html;
}
function SelectClass(classId) {
    document.getElementById("<%= gifClass.ClientID %>").value = classId;
    ShowGiftPage(null, 1);
}
function ShowGiftPage(obj, pageNo) {
    var myGift = 0;
    if (document.getElementById("chkMyGift").checked) {
        var r = User_Gift_GiftList.GetIntegralInfo();
        if (!r.error && r.value != null) myGift = r.value.ExpendIntegral;
        if (myGift <= 0) { document.getElementById("divGiftList").innerHTML = "您的可用积分不足，暂时没有可以兑换的礼品！"; return; }
    }
    LoadHtml("/Private/UserIntegralExchangeTemplate.aspx?giftClassID=" + document.getElementById("<%= gifClass.ClientID %>").value
        + "&MyGift=" + myGift + "&pageNo=" + pageNo, "divGiftList");
}
function ShowGiftInfo(id) {
    var res = User_Gift_GiftList.getgifInfo(id);
    document.getElementById("divGiftInfo").innerHTML = res.error ? res.error.Message : res.value;
}
function ExchangeGift(id, inputId) {
    var amount = parseInt(document.getElementById(inputId).value, 10);
    if (isNaN(amount) || amount <= 0) { alert("请填写兑换数量！"); return; }
    if (User_Gift_GiftList.islogin().value <= 0) { alert("请您先登录！"); return; }
    var res = User_Gift_GiftList.checkSel(id, amount);
    if (res.error) { alert(res.error.Message); return; }
    if (res.value == "1") location.href = "/User/Gift/ExchangeGiftInputOrderInfo.aspx?giftid=" + id + "&quantity=" + amount;
    else alert(res.value);
}
LoadClass();
ShowGiftPage(null, 1);
LoadHtml("/User/Gift/ExchangeGiftDefault.aspx", "divCommend");
</script>
</body>
</html>
