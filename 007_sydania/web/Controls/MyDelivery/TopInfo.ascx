<%@ Control Language="C#" Inherits="Controls_MyDelivery_TopInfo" %>
<h3>附近新加盟的餐馆</h3>
<div id="TopInfo_new"></div>
<h3>附近订单最多的餐馆</h3>
<div id="TopInfo_top"></div>
<script type="text/javascript">
function divRestInfoShow(index, type) {
    for (var i = 0; document.getElementById("div" + type + i); i++) {
        document.getElementById("div" + type + i).style.display = i == index ? "" : "none";
        document.getElementById("span" + type + i).style.display = i == index ? "none" : "";
    }
}
function TopInfo_Load() {
    var e = document.querySelector("input[id$='hdHistoryAreaId']"), areaId = e ? parseInt(e.value || "0", 10) : 0;
    var a = document.querySelector("input[id$='hdHistoryUserAddressId']"), addressId = a ? parseInt(a.value || "0", 10) : 0;
    if (areaId <= 0) { document.getElementById("TopInfo_new").innerHTML = document.getElementById("TopInfo_top").innerHTML = "请先选择送餐楼宇"; return; }
    Controls_MyDelivery_TopInfo.GetNewAreaShop(areaId, 5, addressId, function (r) { document.getElementById("TopInfo_new").innerHTML = r.error ? r.error.Message : r.value; });
    Controls_MyDelivery_TopInfo.GetTopAreaShop(areaId, 5, addressId, function (r) { document.getElementById("TopInfo_top").innerHTML = r.error ? r.error.Message : r.value; });
}
TopInfo_Load();
</script>
