<%@ Control Language="C#" Inherits="sydania.Web.Controls.Member.UserRegister" %>
<script type="text/javascript" src="/ajaxpro/User_UserAddressAppend,sydania.Web.ashx"></script>
<h2>注册会员</h2>
<p>欢迎注册 <asp:Label ID="lblRest" runat="server" /> 会员</p>
<table>
<tr><td><label for="tbEmail">电子邮箱：</label></td><td><input type="text" id="tbEmail" maxlength="50" onblur="checkEmail()" /> <span id="msgEmail"></span></td></tr>
<tr><td><label for="tbNickName">昵称：</label></td><td><input type="text" id="tbNickName" maxlength="16" onblur="checkNickName()" /> <span id="msgNickName"></span></td></tr>
<tr><td><label for="tbPassword">密码：</label></td><td><input type="password" id="tbPassword" maxlength="16" /> 6-16位</td></tr>
<tr><td><label for="tbPassword2">确认密码：</label></td><td><input type="password" id="tbPassword2" maxlength="16" /></td></tr>
<tr><td>性别：</td><td><label><input type="radio" name="rdSex" value="0" checked="checked" />男</label> <label><input type="radio" name="rdSex" value="1" />女</label></td></tr>
<tr><td><label for="tbQuestion">密码提示问题：</label></td><td><input type="text" id="tbQuestion" maxlength="50" /></td></tr>
<tr><td><label for="tbKey">问题答案：</label></td><td><input type="text" id="tbKey" maxlength="50" /></td></tr>
<tr><td colspan="2">送餐地址（可不填）</td></tr>
<tr><td><label for="tbAreaName">所在楼宇：</label></td><td><input type="text" id="tbAreaName" /> <input type="button" value="查找楼宇" onclick="findArea()" /> <select id="selArea"><option value="0">请先查找楼宇</option></select></td></tr>
<tr><td><label for="tbAddress">详细地址：</label></td><td><input type="text" id="tbAddress" maxlength="100" /></td></tr>
<tr><td><label for="tbContactPerson">联系人：</label></td><td><input type="text" id="tbContactPerson" maxlength="20" /></td></tr>
<tr><td><label for="tbContactPhone">联系电话：</label></td><td><input type="text" id="tbContactPhone" maxlength="30" /></td></tr>
<tr><td><label for="tbContactMobile">手机号码：</label></td><td><input type="text" id="tbContactMobile" maxlength="20" /></td></tr>
</table>
<p><input type="button" id="btnRegister" value="同意服务条款，注册" onclick="register()" /> <a href="/Member/ServiceTerms.aspx" target="_blank">服务条款</a> <span id="msgRegister"></span></p>
<p>已有账号？<a href="/Member/Login.aspx">会员登录</a></p>
<input type="hidden" id="back_url" runat="server" />
<script type="text/javascript">
function byId(id) { return document.getElementById(id); }
function checkEmail() {
    var r = UserRegister.CheckEmail(byId("tbEmail").value);
    byId("msgEmail").innerHTML = r.value == "0" ? "可以使用" : (r.value == "X" ? "请输入正确的电子邮箱!" : (r.value || r.error.Message));
}
function checkNickName() {
    var r = UserRegister.CheckNickName(byId("tbNickName").value);
    byId("msgNickName").innerHTML = r.value == "0" ? "可以使用" : (r.value == "X" ? "昵称长度为4-16个字符!" : (r.value || r.error.Message));
}
function findArea() {
    User_UserAddressAppend.GetAreaList(0, byId("tbAreaName").value, 1, 50, function (r) {
        var sel = byId("selArea");
        sel.options.length = 0;
        sel.options.add(new Option(r.value && r.value.Items.length > 0 ? "请选择楼宇" : "没有找到楼宇", "0"));
        if (r.value)
            for (var i = 0; i < r.value.Items.length; i++) {
                var a = r.value.Items[i];
                var o = new Option(a.Name + "（" + a.RegionName + "）", a.Id);
                o.setAttribute("data-province", a.ProvinceId);
                o.setAttribute("data-city", a.CityId);
                o.setAttribute("data-region", a.RegionId);
                sel.options.add(o);
            }
    });
}
function register() {
    var msg = byId("msgRegister");
    if (byId("tbPassword").value != byId("tbPassword2").value) { msg.innerHTML = "两次输入的密码不一致!"; return; }
    var sex = document.getElementsByName("rdSex")[1].checked ? 1 : 0;
    var o = byId("selArea").options[byId("selArea").selectedIndex];
    var areaId = parseInt(o.value, 10);
    var provinceId = areaId > 0 ? parseInt(o.getAttribute("data-province"), 10) : 0;
    var cityId = areaId > 0 ? parseInt(o.getAttribute("data-city"), 10) : 0;
    var regionId = areaId > 0 ? parseInt(o.getAttribute("data-region"), 10) : 0;
    var person = byId("tbContactPerson").value, phone = byId("tbContactPhone").value, mobile = byId("tbContactMobile").value, address = byId("tbAddress").value;
    msg.innerHTML = "正在注册...";
    UserRegister.SaveForm(byId("tbEmail").value, byId("tbNickName").value, byId("tbPassword").value, sex, provinceId, cityId, "",
        person, phone, mobile, areaId, address, regionId, "", address, byId("tbQuestion").value, byId("tbKey").value, function (r) {
            if (r.value != "0") {
                msg.innerHTML = r.value == "X" ? "请检查电子邮箱和昵称的格式!" : (r.value || r.error.Message);
                return;
            }
            if (areaId > 0) UserRegister.AddArea(person, phone, mobile, areaId, address);
            var back = document.querySelector("input[id$='back_url']").value;
            location.href = back != "" ? back : "/Member/RegisterSuccess.aspx?AreaId=" + areaId;
        });
}
</script>
