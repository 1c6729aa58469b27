<%@ Page Language="C#" Inherits="Rest_Manage_ServiceMain" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>商家管理首页</title></head>
<body>
<form id="form1" runat="server">
<h2>您好，<asp:Label ID="Nickname" runat="server" />！</h2>
<p>当前版本：<asp:Label ID="lblCurrentVersion" runat="server" />　最新版本：<asp:HyperLink ID="lnkNewVersion" runat="server" /></p>
<input type="hidden" id="hduserid" runat="server" />
<h3>我的餐馆</h3>
<div id="divMyRest"></div>
<p><a href="/Rest/Manage/AreaAdd.aspx">提交新楼宇</a></p>
<h3>今日订单</h3>
<div id="TheOrder" runat="server"></div>
<h3>客户留言和评价</h3>
<div id="UserMsg" runat="server"></div>
<h3>公告</h3>
<div id="UserCp" runat="server"></div>
<div id="RestList" style="display:none;border:1px solid #999;padding:4px"></div>
<h3>营业状态</h3>
<span id="spState" runat="server"></span>
<h3>积分兑换订单</h3>
<span id="spOrderState" runat="server"></span>
</form>
<script type="text/javascript">
function byId(id) { return document.getElementById(id); }
var userId = parseInt(byId("<%= hduserid.ClientID %>").value);
function restLink(restId, n) {
    switch (n) {
        case 1: return "/Shop/" + restId + "/Comments.shtml?state=0";
        case 2: case 3: case 4: return "/Shop/" + restId + "/UserRate.shtml?state=" + (n - 1);
        case 5: return "/Rest/Manage/RestBulletinManage.aspx?restId=" + restId + "&state=0";
        case 6: return "/Rest/Manage/RestBulletinManage.aspx?restId=" + restId + "&state=3";
        default: return "/Rest/Manage/RestBulletinManage.aspx?restId=" + restId + "&state=2";
    }
}
function ShowList(aId, listId, n) {
    var r = Rest_Manage_ServiceMain.GetRestList(userId, n), div = byId(listId), s = "";
    if (r.error) { div.innerHTML = r.error.Message; }
    else {
        for (var i = 0; i < r.value.Rows.length; i++) {
            var row = r.value.Rows[i];
            s += "<a href='" + restLink(row.restid, n) + "' target='_blank'>" + row.restName + "</a>（" + row.amount + "）<br />";
        }
        div.innerHTML = s + "<a href='javascript:void(0)' onclick=\"byId('" + listId + "').style.display='none'\">关闭</a>";
    }
    byId(aId).parentNode.insertBefore(div, byId(aId).nextSibling);
    div.style.display = "";
}
(function () {
    var r = Rest_Manage_ServiceMain.GetRestList(userId, 0), s = "";
    if (r.value) for (var i = 0; i < r.value.Rows.length; i++) {
        var id = r.value.Rows[i].restid;
        s += r.value.Rows[i].restName + "：<a href='/Rest/Manage/RestUpdate1.aspx?restId=" + id + "'>修改资料</a> <a href='/Rest/Manage/RestDeliveryAreaUpdate.aspx?restId=" + id
            + "'>送达的楼宇</a> <a href='/Rest/Manage/RestMenuManage.aspx?restId=" + id + "'>菜单</a> <a href='/Rest/" + id + ".shtml' target='_blank'>查看店铺</a><br />";
    }
    byId("divMyRest").innerHTML = s + "<a href='/Rest/Manage/RestBusinessState.aspx?state=-1'>设置营业状态</a>";
})();
</script>
</body>
</html>
