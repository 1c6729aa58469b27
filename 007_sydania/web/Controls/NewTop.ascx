<%@ Control Language="C#" Inherits="sydania.Web.Controls.NewTop" %>
<script type="text/javascript" src="/ajaxpro/core.ashx"></script>
<script type="text/javascript" src="/ajaxpro/sydania.Web.Controls.NewTop,sydania.Web.ashx"></script>
<div>
<label for="NewTop_area">找楼宇：</label><input type="text" id="NewTop_area" onkeyup="NewTop_Suggest()" />
<ul id="NewTop_suggest"></ul>
</div>
<div>最近搜索的楼宇：<span id="NewTop_areaHistory"></span></div>
<div>最近搜索的餐馆：<span id="NewTop_eatHistory"></span></div>
<div>最近搜索的菜品：<span id="NewTop_menuHistory"></span></div>
<script type="text/javascript">
function NewTop_Suggest() {
    var name = document.getElementById("NewTop_area").value;
    if (name == "") { document.getElementById("NewTop_suggest").innerHTML = ""; return; }
    sydania.Web.Controls.NewTop.GetSuggestAreaList(name, 1, 10, function (r) {
        var html = "";
        if (r.value) for (var i = 0; i < r.value.Items.length; i++) {
            var a = r.value.Items[i];
            html += "<li><a href='?SearchAreaId=" + a.Id + "&areaID=" + a.Id + "'>" + a.Name.replace(/</g, "&lt;") + "</a> " + a.Address.replace(/</g, "&lt;") + "</li>";
        }
        document.getElementById("NewTop_suggest").innerHTML = html || (r.error ? r.error.Message : "<li>没有找到楼宇</li>");
    });
}
function NewTop_History(method, id) {
    var r = sydania.Web.Controls.NewTop[method]();
    document.getElementById(id).innerHTML = r.value ? r.value.join("，").replace(/</g, "&lt;") : "无";
}
NewTop_History("GetAreaHistory", "NewTop_areaHistory");
NewTop_History("GetEatHistory", "NewTop_eatHistory");
NewTop_History("GetMenuHistory", "NewTop_menuHistory");
</script>
