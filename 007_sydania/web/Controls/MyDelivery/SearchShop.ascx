<%@ Control Language="C#" Inherits="Controls_MyDelivery_SearchShop" %>
<div>
<label for="SearchShop_name">餐馆名称：</label><input type="text" id="SearchShop_name" />
<label for="SearchShop_clock">送餐时段：</label><select id="SearchShop_clock">
<option value="0-0">不限</option><option value="6-10">早餐 6:00-10:00</option><option value="10.3-14">午餐 10:30-14:00</option>
<option value="16.3-21">晚餐 16:30-21:00</option><option value="21-24">夜宵 21:00-24:00</option></select>
<label for="SearchShop_order">排序：</label><select id="SearchShop_order">
<option value="1">综合</option><option value="2">订单最多</option><option value="3">人气最高</option><option value="4">评价最好</option></select>
<select id="SearchShop_direction"><option value="2">从高到低</option><option value="1">从低到高</option></select>
<input type="button" value="搜索餐馆" onclick="SearchShop_Search(1)" />
</div>
<div id="SearchShop_list"></div>
<div id="SearchShop_pager"></div>
<script type="text/javascript">
function SearchShop_Value(suffix) {
    var e = document.querySelector("input[id$='" + suffix + "']");
    return e ? parseInt(e.value || "0", 10) : 0;
}
function SearchShop_Search(page) {
    var clock = document.getElementById("SearchShop_clock").value.split("-");
    Controls_MyDelivery_SearchShop.GetSearchServiceList(document.getElementById("SearchShop_name").value,
        SearchShop_Value("hdHistoryAreaId"), SearchShop_Value("hdHistoryUserAddressId"), parseFloat(clock[0]), parseFloat(clock[1]),
        parseInt(document.getElementById("SearchShop_order").value, 10), parseInt(document.getElementById("SearchShop_direction").value, 10),
        page, 10, function (r) {
        var list = document.getElementById("SearchShop_list"), pager = document.getElementById("SearchShop_pager");
        if (r.error || r.value == null) { list.innerHTML = r.error ? r.error.Message : "没有找到餐馆"; pager.innerHTML = ""; return; }
        var p = r.value.PageInfo;
        list.innerHTML = p.TotalCount == 0 ? "没有找到送餐到这里的餐馆" : r.value.Text;
        pager.innerHTML = "共" + p.TotalCount + "家餐馆，第" + p.PageIndex + "/" + p.TotalPage + "页 "
            + (p.PageIndex > 1 ? "<a href='javascript:SearchShop_Search(" + (p.PageIndex - 1) + ")'>上一页</a> " : "")
            + (p.PageIndex < p.TotalPage ? "<a href='javascript:SearchShop_Search(" + (p.PageIndex + 1) + ")'>下一页</a>" : "");
    });
}
function SearchShop_AddRestToFavorite(restId, restName) {
    var r = Controls_MyDelivery_SearchShop.AddUserFavorite(restId, restName);
    alert(r.error ? r.error.Message : (r.value == "0" ? "已收藏" + restName + "！" : r.value));
}
SearchShop_Search(1);
</script>
