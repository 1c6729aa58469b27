<%@ Page Language="C#" Inherits="Rest_Manage_RestCollectList" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员推荐的餐馆</title></head>
<body>
<form id="form1" runat="server">
<h2>会员推荐的餐馆</h2>
<ul id="RestCollect_list"></ul>
<script type="text/javascript">
Rest_Manage_RestCollectList.GetList(-1, 1, 50, function (r) {
    var html = "";
    if (r.value) for (var i = 0; i < r.value.Items.length; i++) {
        var c = r.value.Items[i];
        html += "<li>" + (c.Name + "，" + c.Address + "，电话 " + c.Phone + "，负责人 " + c.Principal + "，" + c.DeliverInfo + "，" + c.LinkInfo).replace(/</g, "&lt;") + "</li>";
    }
    document.getElementById("RestCollect_list").innerHTML = html || "<li>" + (r.error ? r.error.Message : "暂无推荐") + "</li>";
});
</script>
</form>
</body>
</html>
