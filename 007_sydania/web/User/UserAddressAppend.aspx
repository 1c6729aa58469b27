<%@ Page Language="C#" Inherits="User_UserAddressAppend" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>添加送餐地址</title></head>
<body>
<form id="form1" runat="server">
<h2>添加送餐地址</h2>
<table>
<tr><td>地址类型：</td><td><label><input type="radio" name="rdType" id="rdHide" value="公司地址" checked="checked" />公司地址</label>
<label><input type="radio" name="rdType" id="rdHide2" value="家庭地址" />家庭地址</label>
<label><input type="radio" name="rdType" id="rdOther" value="" />其他</label>
<input type="text" id="tbTypeName" runat="server" maxlength="20" /></td></tr>
<tr><td><label for="tbAreaName">所在楼宇：</label></td><td><input type="text" id="tbAreaName" /> <input type="button" value="查找楼宇" onclick="findArea()" />
<select id="selArea"><option value="0">请先查找楼宇</option></select></td></tr>
<tr><td><label for="tbAddress">详细地址：</label></td><td><input type="text" id="tbAddress" maxlength="100" /></td></tr>
<tr><td><label for="tbContactPerson">联系人：</label></td><td><input type="text" id="tbContactPerson" maxlength="20" /></td></tr>
<tr><td><label for="tbContactPhone">联系电话：</label></td><td><input type="text" id="tbContactPhone" maxlength="20" /> - <input type="text" id="tbContactSubPhone" maxlength="8" size="6" title="分机" /></td></tr>
<tr><td><label for="tbContactMobile">手机号码：</label></td><td><input type="text" id="tbContactMobile" maxlength="20" /></td></tr>
</table>
<p><input type="button" value="保存地址" onclick="appendAddress()" /> <span id="msgAddress"></span></p>
<p><a href="/User/UserAddressList.aspx">返回地址列表</a></p>
<script type="text/javascript">
function v(id) { return document.getElementById(id).value; }
function findArea() {
    User_UserAddressAppend.GetAreaList(0, v("tbAreaName"), 1, 50, function (r) {
        var sel = document.getElementById("selArea");
        sel.options.length = 0;
        sel.options.add(new Option(r.value && r.value.Items.length > 0 ? "请选择楼宇" : "没有找到楼宇", "0"));
        if (r.value)
            for (var i = 0; i < r.value.Items.length; i++)
                sel.options.add(new Option(r.value.Items[i].Name + "（" + r.value.Items[i].RegionName + "）", r.value.Items[i].Id));
    });
}
function appendAddress() {
    var msg = document.getElementById("msgAddress");
    var typeName = document.getElementById("rdHide").checked ? "公司地址" : (document.getElementById("rdHide2").checked ? "家庭地址" : v("tbTypeName"));
    var areaId = parseInt(v("selArea"), 10);
    if (areaId == 0) { msg.innerHTML = "请选择所在楼宇!"; return; }
    var phone = v("tbContactPhone") + (v("tbContactSubPhone") != "" ? "-" + v("tbContactSubPhone") : "");
    User_UserAddressAppend.AppendAddress(typeName, v("tbContactPerson"), phone, v("tbContactMobile"), areaId, v("tbAddress"), function (r) {
        if (r.value === true) location.href = "/User/UserAddressList.aspx";
        else msg.innerHTML = r.error ? r.error.Message : "添加失败，每个会员最多保存5个送餐地址!";
    });
}
</script>
</form>
</body>
</html>
