<%@ Control Language="C#" Inherits="Controls_Shop_DeliverAddress" %>
<input type="hidden" id="hdurl" runat="server" />
<input type="hidden" id="hdShopId" runat="server" />
<input type="hidden" id="hdUserAddressId" runat="server" />
<input type="hidden" id="hdHistoryUserAddressId" runat="server" />
<input type="hidden" id="hdServiceContact" runat="server" />
<input type="hidden" id="hdDeliveryMoney" runat="server" />
<input type="hidden" id="tbArea" runat="server" />
<div id="divShopState"></div>
<div id="divAreaInfo" runat="server"></div>
<div>我的送餐地址：<ul><asp:Literal ID="ltlTypeName" runat="server" /></ul></div>
<div>
<label for="Delive_AreaName">送餐楼宇：</label><input type="text" id="Delive_AreaName" />
<input type="button" value="查找楼宇" onclick="Delive_FindArea()" />
<ul id="Delive_AreaList"></ul>
</div>
<script type="text/javascript">
function Delive_El(id) { return document.querySelector("input[id$='" + id + "']"); }
function Delive_Info(html) { document.querySelector("div[id$='divAreaInfo']").innerHTML = html; }
function Delive_FindArea() {
    Controls_Shop_DeliverAddress.GetSuggestAreaList(0, 0, 0, document.getElementById("Delive_AreaName").value, "", 1, 10,
        parseInt(Delive_El("hdShopId").value, 10), function (r) {
        var html = "";
        if (r.value) for (var i = 0; i < r.value.Items.length; i++) {
            var a = r.value.Items[i];
            html += "<li><a href='javascript:Delive_AreaSelect(" + a.Id + ")'>" + a.Name.replace(/</g, "&lt;") + "</a> " + a.Address.replace(/</g, "&lt;") + "</li>";
        }
        document.getElementById("Delive_AreaList").innerHTML = html || "<li>" + (r.error ? r.error.Message : "没有找到本店送达的楼宇") + "</li>";
    });
}
function Delive_AreaSelect(areaId) {
    var shopId = parseInt(Delive_El("hdShopId").value, 10);
    var can = Controls_Shop_DeliverAddress.IsCanDelive(shopId, areaId).value;
    if (can != "1") { Delive_Info(can + "<br />您可以通过人工服务联系我们，" + Delive_El("hdServiceContact").value); return; }
    Delive_El("tbArea").value = areaId;
    Delive_Info(Controls_Shop_DeliverAddress.GetAreaStateHtml(shopId, areaId, Delive_El("hdurl").value).value);
    if (window.GetOrderTable) GetOrderTable();
}
function Delive_AddressIsCanMsg(addressId) {
    Delive_El("hdUserAddressId").value = addressId;
    Delive_Info(Controls_Shop_DeliverAddress.GetAddressStateHtml(parseInt(Delive_El("hdShopId").value, 10), addressId).value);
    if (window.GetOrderTable) GetOrderTable();
}
(function () {
    var shopId = parseInt(Delive_El("hdShopId").value || "0", 10);
    if (shopId <= 0) return;
    var state = Controls_Shop_DeliverAddress.GetShopState(shopId).value;
    if (state != "1") document.getElementById("divShopState").innerHTML = state;
    if (<%= MyDeliveryAddressId %> > 0) Delive_AddressIsCanMsg(<%= MyDeliveryAddressId %>);
    else if (<%= MyDeliveryAreaId %> > 0) Delive_AreaSelect(<%= MyDeliveryAreaId %>);
})();
</script>
