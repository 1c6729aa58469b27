<%@ Control Language="C#" Inherits="sydania.Web.Controls.Shop.DeliverMenu" %>
<div id="DeliverMenu_state"></div>
<div>套餐分类：<span id="DeliverMenu_class"></span></div>
<div id="DeliverMenu_list"></div>
<div id="DeliverMenu_pager"></div>
<script type="text/javascript">
var DeliverMenu_RestID = <%= RestID %>, DeliverMenu_Date = "<%= DateTime.Now.ToString("yyyy-MM-dd") %>", DeliverMenu_ClassID = 0;
function DeliverMenu_Load(date) {
    DeliverMenu_Date = date;
    var state = DeliverMenu.CheckShopState(DeliverMenu_RestID, date).value;
    document.getElementById("DeliverMenu_state").innerHTML = state == "1" ? "" : state;
    DeliverMenu.GetMenuClass(DeliverMenu_RestID, date, function (r) {
        var html = "";
        if (r.value) for (var i = 0; i < r.value.length; i++)
            html += "<a href='javascript:DeliverMenu_Meals(" + r.value[i].ID + ",1)'>" + r.value[i].Name.replace(/</g, "&lt;") + "</a> ";
        document.getElementById("DeliverMenu_class").innerHTML = html || (r.error ? r.error.Message : "这一天没有可订的套餐");
        document.getElementById("DeliverMenu_list").innerHTML = document.getElementById("DeliverMenu_pager").innerHTML = "";
        if (r.value && r.value.length > 0) DeliverMenu_Meals(r.value[0].ID, 1);
    });
}
function DeliverMenu_Meals(classId, page) {
    DeliverMenu_ClassID = classId;
    DeliverMenu.GetMealListStr(DeliverMenu_RestID, DeliverMenu_Date, classId, 0, page, 12, function (r) {
        if (r.error) { document.getElementById("DeliverMenu_list").innerHTML = r.error.Message; return; }
        var p = r.value.PageInfo;
        document.getElementById("DeliverMenu_list").innerHTML = r.value.ListStr || "这个分类没有套餐";
        document.getElementById("DeliverMenu_pager").innerHTML = p.TotalPage > 1 ? "第" + p.PageIndex + "/" + p.TotalPage + "页 "
            + (p.PageIndex > 1 ? "<a href='javascript:DeliverMenu_Meals(" + classId + "," + (p.PageIndex - 1) + ")'>上一页</a> " : "")
            + (p.PageIndex < p.TotalPage ? "<a href='javascript:DeliverMenu_Meals(" + classId + "," + (p.PageIndex + 1) + ")'>下一页</a>" : "") : "";
    });
}
function MenuDetailShow(index, line, restId, menuId, name) {
    DeliverMenu.MenuDetailGet(restId, menuId, 0, function (r) {
        document.getElementById("divSuiteMenuConfig_" + line).innerHTML = "<b>" + name + "</b>" + (r.error ? r.error.Message : r.value);
    });
}
function OnmouseOver(el) { }
function OnmouseOut(el) { }
function DrawImage(img, width, height) { }
function suiteMenuOrderAdd(restId, menuId, configId, integralCount, ruleMark) {
    var prefix = "rest" + restId + "_menu" + menuId + "_config" + configId + "_", m = [];
    for (var i = 1; i <= 10; i++) { var s = document.getElementById(prefix + "M" + i); m.push(s ? parseInt(s.value, 10) : 0); }
    var amount = parseInt(document.getElementById(prefix + "txtAmount").value, 10) || 0;
    var r = DeliverMenu.add2Order(restId, menuId, configId, amount, m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7], m[8], m[9], 0, 0, DeliverMenu_Date, integralCount, ruleMark);
    var msgs = { "-11": "该套餐暂未开通！", "-13": "该套餐今天不供应！", "-14": "订购份数须在1到<%= MenuCountMax %>份之间！", "-15": "请选择套餐的配品！",
        "-16": "餐盒里已有其他送餐日期的餐品，请先清空餐盒！", "-17": "超出本店可预订的天数！", "-18": "该套餐已下架！" };
    if (r.error) alert(r.error.Message);
    else if (r.value < 1) alert(msgs[r.value] || "放入餐盒失败，请重试！");
    if (window.GetOrderTable) GetOrderTable();
}
DeliverMenu_Load(DeliverMenu_Date);
</script>
