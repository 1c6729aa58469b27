<%@ Page Language="C#" Inherits="User_UserAddressEdit" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改送餐地址</title></head>
<body>
<form id="form1" runat="server">
<h2>修改送餐地址</h2>
<input type="hidden" id="hdId" runat="server" />
<input type="hidden" id="hdAreaId" runat="server" />
<table>
<tr><td>地址类型：</td><td><label><input type="radio" name="rdType" id="rdHide" runat="server" />公司地址</label>
<label><input type="radio" name="rdType" id="rdHide2" runat="server" />家庭地址</label>
<label><input type="radio" name="rdType" id="rdOther" runat="server" />其他</label>
<input type="text" id="tbTypeName" runat="server" maxlength="20" /> <span id="lblTypeNameMessage" runat="server">请填写地址名称</span></td></tr>
<tr><td><label for="tbArea">所在楼宇：</label></td><td><input type="text" id="tbArea" runat="server" readonly="readonly" /></td></tr>
<tr><td><label for="tbAreaName">更换楼宇：</label></td><td><input type="text" id="tbAreaName" /> <input type="button" value="查找楼宇" onclick="findArea()" />
<select id="selArea" onchange="selectArea(this)"><option value="0">请先查找楼宇</option></select></td></tr>
<tr><td><label for="tbAddress">详细地址：</label></td><td><input type="text" id="tbAddress" runat="server" maxlength="100" /></td></tr>
<tr><td><label for="tbContactPerson">联系人：</label></td><td><input type="text" id="tbContactPerson" runat="server" maxlength="20" /></td></tr>
<tr><td><label for="tbContactPhone">联系电话：</label></td><td><input type="text" id="tbContactPhone" runat="server" maxlength="20" /> - <input type="text" id="tbContactSubPhone" runat="server" maxlength="8" size="6" title="分机" /></td></tr>
<tr><td><label for="tbContactMobile">手机号码：</label></td><td><input type="text" id="tbContactMobile" runat="server" maxlength="20" /></td></tr>
</table>
<p><input type="button" value="保存修改" onclick="saveAddress()" /> <span id="msgAddress"></span></p>
<p><a href="/User/UserAddressList.aspx">返回地址列表</a></p>
<script type="text/javascript">
function v(id) { return document.getElementById(id).value; }
function findArea() {
    User_UserAddressEdit.GetAreaList(0, v("tbAreaName"), 1, 50, function (r) {
        var sel = document.getElementById("selArea");
        sel.options.length = 0;
        sel.options.add(new Option(r.value && r.value.Items.length > 0 ? "请选择楼宇" : "没有找到楼宇", "0"));
        if (r.value)
            for (var i = 0; i < r.value.Items.length; i++)
                sel.options.add(new Option(r.value.Items[i].Name + "（" + r.value.Items[i].RegionName + "）", r.value.Items[i].Id));
    });
}
function selectArea(sel) {
    if (sel.value == "0") return;
    document.getElementById("hdAreaId").value = sel.value;
    document.getElementById("tbArea").value = sel.options[sel.selectedIndex].text;
}
function saveAddress() {
    var msg = document.getElementById("msgAddress");
    var id = parseInt(v("hdId"), 10);
    if (id == 0) { msg.innerHTML = "地址不存在!"; return; }
    var typeName = document.getElementById("rdHide").checked ? "公司地址" : (document.getElementById("rdHide2").checked ? "家庭地址" : v("tbTypeName"));
    var phone = v("tbContactPhone") + (v("tbContactSubPhone") != "" ? "-" + v("tbContactSubPhone") : "");
    User_UserAddressEdit.SaveAddressEdit(id, typeName, v("tbContactPerson"), phone, v("tbContactMobile"), parseInt(v("hdAreaId") || "0", 10), v("tbAddress"), function (r) {
        if (r.value === true) location.href = "/User/UserAddressList.aspx";
        else msg.innerHTML = r.error ? r.error.Message : "保存失败!";
    });
}
</script>
</form>
</body>
</html>
