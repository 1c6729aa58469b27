<%@ Page Language="C#" Inherits="User_RestAddCollect" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>推荐餐馆</title></head>
<body>
<form id="form1" runat="server">
<h2>推荐餐馆</h2>
<p>您常去的餐馆还没有在网上订餐？告诉我们，我们去联系它。</p>
<p><label for="RestCollect_Name">餐馆名称：</label><input type="text" id="RestCollect_Name" maxlength="100" /></p>
<p><label for="RestCollect_Address">餐馆地址：</label><input type="text" id="RestCollect_Address" maxlength="200" /></p>
<p><label for="RestCollect_Phone">餐馆电话：</label><input type="text" id="RestCollect_Phone" maxlength="50" /></p>
<p><label for="RestCollect_Principal">负责人：</label><input type="text" id="RestCollect_Principal" maxlength="50" /></p>
<p>是否外卖：<label><input type="radio" name="RestCollect_Deliver" value="0" checked="checked" />外卖</label>
<label><input type="radio" name="RestCollect_Deliver" value="1" />不外卖</label></p>
<p>是否连锁：<label><input type="radio" name="RestCollect_Link" value="0" />连锁</label>
<label><input type="radio" name="RestCollect_Link" value="1" checked="checked" />不连锁</label></p>
<p><input type="button" value="提交推荐" onclick="RestCollect_Add()" /> <span id="RestCollect_msg"></span></p>
<h3>我推荐过的餐馆</h3>
<ul id="RestCollect_list"></ul>
<script type="text/javascript" src="/ajax/Rest_Manage_RestCollectList,sydania.Web.ashx"></script>
<script type="text/javascript">
function RestCollect_Value(id) { return document.getElementById(id).value; }
function RestCollect_Checked(name) { return parseInt(document.querySelector("input[name='" + name + "']:checked").value, 10); }
function RestCollect_Add() {
    var r = User_RestAddCollect.AddRestCollect(RestCollect_Value("RestCollect_Name"), RestCollect_Value("RestCollect_Phone"),
        RestCollect_Value("RestCollect_Principal"), RestCollect_Value("RestCollect_Address"),
        RestCollect_Checked("RestCollect_Deliver"), RestCollect_Checked("RestCollect_Link"));
    document.getElementById("RestCollect_msg").innerHTML = r.error ? r.error.Message : (r.value == "0" ? "谢谢您的推荐！" : r.value);
    if (r.value == "0") RestCollect_List();
}
function RestCollect_List() {
    Rest_Manage_RestCollectList.GetList(-1, 1, 20, function (r) {
        var html = "";
        if (r.value) for (var i = 0; i < r.value.Items.length; i++) {
            var c = r.value.Items[i];
            html += "<li>" + (c.Name + "（" + c.Address + "，" + c.DeliverInfo + "，" + c.LinkInfo + "）").replace(/</g, "&lt;") + "</li>";
        }
        document.getElementById("RestCollect_list").innerHTML = html || "<li>" + (r.error ? r.error.Message : "还没有推荐过餐馆") + "</li>";
    });
}
RestCollect_List();
</script>
</form>
</body>
</html>
