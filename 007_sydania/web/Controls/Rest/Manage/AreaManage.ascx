<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.AreaManage" %>
<h3>我提交的楼宇</h3>
<p><label for="ddlAreaState">状态：</label><select id="ddlAreaState" onchange="getAreaList(this, 1)"><option value="-1">全部</option><option value="0">未验证</option><option value="1">已验证</option></select> <span id="spAreaListMsg"></span></p>
<div id="divAreaList"></div>
<script type="text/javascript">
var areaPage = 1;
function getAreaList(obj, page) {
    areaPage = page;
    var xhr = new XMLHttpRequest();
    xhr.open("GET", "/Rest/Manage/AreaManageTemplate.aspx?pageNo=" + page + "&state=" + document.getElementById("ddlAreaState").value, false);
    xhr.send(null);
    document.getElementById("divAreaList").innerHTML = xhr.responseText;
}
function areaDelete(id) {
    if (!confirm("确定删除这个楼宇吗？")) return;
    var r = sydania.Web.Controls.Rest.Manage.AreaManage.Delete(id);
    document.getElementById("spAreaListMsg").innerHTML = r.value == "1" ? "已删除。" : (r.value || (r.error ? r.error.Message : "删除失败，已验证的楼宇不能删除！"));
    getAreaList(null, areaPage);
}
getAreaList(null, 1);
</script>
