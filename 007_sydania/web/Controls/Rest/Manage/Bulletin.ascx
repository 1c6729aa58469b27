<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestManage_Bulletin" %>
<h2>公告管理：选择店铺</h2>
<p><label for="txtRestName">店铺名称：</label><input type="text" id="txtRestName" /> <input type="button" value="查询" onclick="GetList(null, 1)" /></p>
<div id="divList"></div>
<script type="text/javascript">
function GetList(obj, page) {
    var xhr = new XMLHttpRequest();
    xhr.open("GET", "/Rest/Manage/RestManage_BulletinTemplate.aspx?pageNo=" + page + "&restName=" + encodeURIComponent(document.getElementById("txtRestName").value), false);
    xhr.send(null);
    document.getElementById("divList").innerHTML = xhr.responseText;
}
GetList(null, 1);
</script>
