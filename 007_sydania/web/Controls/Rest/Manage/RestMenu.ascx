<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestManage_RestMenu" %>
<h2>菜单管理：选择店铺</h2>
<p><label for="txtRestName">店铺名称：</label><input type="text" id="txtRestName" /> <input type="button" value="查询" onclick="GetList(null, 1)" /></p>
<div id="divList"></div>
<p id="pMsg"></p>
<script type="text/javascript">
var pageNo = 1;
function GetList(obj, page) {
    pageNo = page;
    var xhr = new XMLHttpRequest();
    xhr.open("GET", "/Rest/Manage/RestManage_RestMenuTemplate.aspx?pageNo=" + page + "&restName=" + encodeURIComponent(document.getElementById("txtRestName").value), false);
    xhr.send(null);
    document.getElementById("divList").innerHTML = xhr.responseText;
}
function SetMenuType(restID, sel) {
    var r = Rest.SetMenuType(restID, parseInt(sel.value, 10));
    document.getElementById("pMsg").innerHTML = r.error ? r.error.Message : (r.value > 0 ? "菜单类型已修改。" : "修改失败！");
    GetList(null, pageNo);
}
GetList(null, 1);
</script>
