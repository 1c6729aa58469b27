<%@ Control Language="C#" Inherits="Controls_Rest_Manage_RestBusinessState" %>
<p><label for="ddlState">营业状态：</label><select id="ddlState"><option value="-1">全部</option><option value="0">正常营业</option><option value="1">已售完</option><option value="2">暂停业</option></select>
<label for="tbRestName">店铺名称：</label><input type="text" id="tbRestName" /> <input type="button" value="查询" onclick="getStateList(this, 1)" /></p>
<div id="divStateList"></div>
<div id="divStateChange" style="display:none;border:1px solid #999;padding:6px">
<p>变更 <b id="bShopName"></b> 的营业状态：</p>
<p><label><input type="radio" name="rdState" value="0" onclick="stateClick()" />正常营业</label> <label><input type="radio" name="rdState" value="1" onclick="stateClick()" />已售完</label> <label><input type="radio" name="rdState" value="2" onclick="stateClick()" />暂停业</label></p>
<p id="pPause"><label for="tbContent">通告内容：</label><input type="text" id="tbContent" size="40" /> <label for="tbRestoreTime">恢复日期：</label><input type="text" id="tbRestoreTime" size="10" />（如 2026-12-31）</p>
<p><input type="button" value="确定" onclick="saveState()" /> <input type="button" value="取消" onclick="byId('divStateChange').style.display='none'" /> <span id="spStateMsg"></span></p>
</div>
<script type="text/javascript">
var ShopStateAjax = Controls_Rest_Manage_RestBusinessState, stateShopId = 0, statePage = 1;
function byId(id) { return document.getElementById(id); }
function getStateList(obj, page) {
    statePage = page;
    var xhr = new XMLHttpRequest();
    xhr.open("GET", "/Rest/Manage/RestBusinessStateTemplate.aspx?state=" + byId("ddlState").value + "&restName=" + encodeURIComponent(byId("tbRestName").value) + "&pageNo=" + page, false);
    xhr.send(null);
    byId("divStateList").innerHTML = xhr.responseText;
}
function radioValue() {
    var r = document.getElementsByName("rdState");
    for (var i = 0; i < r.length; i++) if (r[i].checked) return parseInt(r[i].value);
    return -1;
}
function stateClick() { byId("pPause").style.display = radioValue() == 2 ? "" : "none"; }
function statechang(id, state, name) {
    var login = ShopStateAjax.islogin();
    if (login.value != "0") { alert(login.value || login.error.Message); return; }
    stateShopId = id;
    byId("bShopName").innerHTML = name;
    var info = ShopStateAjax.getinfo(id).value;
    var r = document.getElementsByName("rdState");
    for (var i = 0; i < r.length; i++) r[i].checked = r[i].value == String(state);
    byId("tbContent").value = info ? info.Content : "";
    byId("tbRestoreTime").value = info && state == 2 ? info.RestroeTime : "";
    byId("spStateMsg").innerHTML = "";
    stateClick();
    byId("divStateChange").style.display = "";
}
function saveState() {
    var state = radioValue();
    if (state < 0) { byId("spStateMsg").innerHTML = "请选择营业状态！"; return; }
    if (state == 2 && byId("tbContent").value.replace(/\s/g, "") == "") { byId("spStateMsg").innerHTML = "请填写暂停营业的通告内容！"; return; }
    var r = ShopStateAjax.changshopstate(byId("tbContent").value, byId("tbRestoreTime").value, stateShopId, state);
    var msg = { "-1": "店铺不存在或您没有管理权限！", "-2": "店铺已被设为其他状态，不能修改！", "-3": "修改失败！" };
    if (r.value > 0) { byId("divStateChange").style.display = "none"; getStateList(null, statePage); alert("营业状态已修改。"); }
    else byId("spStateMsg").innerHTML = r.error ? r.error.Message : msg[String(r.value)];
}
byId("ddlState").value = "<%= Tstate %>";
getStateList(null, 1);
</script>
