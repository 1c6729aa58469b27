<%@ Control Language="C#" Inherits="Controls_Member_UserInfoUpdate" %>
<h3><asp:Label ID="lblNickName" runat="server" />，完善资料可获得积分（注册积分 <asp:Label ID="lblRegIntegral" runat="server" /> 分）</h3>
<table>
<tr><td><label for="uiTrueName">真实姓名：</label></td><td><input type="text" id="uiTrueName" maxlength="20" /></td></tr>
<tr><td><label for="uiBirthday">出生日期：</label></td><td><input type="text" id="uiBirthday" maxlength="10" /> 如 1990-01-31</td></tr>
<tr><td><label for="uiMobile">手机号码：</label></td><td><input type="text" id="uiMobile" maxlength="20" /></td></tr>
<tr><td><label for="uiPhone">联系电话：</label></td><td><input type="text" id="uiPhone" maxlength="30" /></td></tr>
<tr><td><label for="uiQQ">QQ：</label></td><td><input type="text" id="uiQQ" maxlength="20" /></td></tr>
<tr><td><label for="uiMsn">MSN：</label></td><td><input type="text" id="uiMsn" maxlength="50" /></td></tr>
<tr><td>所在楼宇：</td><td><select id="uiRegion" onchange="uiFill('uiZone', Controls_Member_UserInfoUpdate.GetZoneList(parseInt(this.value, 10)))"></select>
<select id="uiZone" onchange="uiFill('uiArea', Controls_Member_UserInfoUpdate.GetAreaList(parseInt(this.value, 10)))"></select>
<select id="uiArea"></select> <label for="uiOtherArea">其它楼宇：</label><input type="text" id="uiOtherArea" maxlength="50" /></td></tr>
<tr><td><label for="uiAddress">详细地址：</label></td><td><input type="text" id="uiAddress" maxlength="100" /></td></tr>
<tr><td><label for="uiPrivacy">手机和电子邮箱：</label></td><td><select id="uiPrivacy"><option value="0">公开</option><option value="1">不公开</option></select></td></tr>
</table>
<p><input type="button" value="保存资料" onclick="userInfoUpdate()" /> <span id="uiMessage"></span></p>
<script type="text/javascript">
function uiFill(id, r) {
    var sel = document.getElementById(id);
    sel.options.length = 0;
    sel.options.add(new Option("请选择", "0"));
    if (r.value) for (var i = 0; i < r.value.Rows.length; i++) {
        var row = r.value.Rows[i], c = r.value.Columns;
        sel.options.add(new Option(row[c[1]], row[c[0]]));
    }
}
function userInfoUpdate() {
    function v(id) { return document.getElementById(id).value; }
    var r = Controls_Member_UserInfoUpdate.UserInfoUpdate(v("uiTrueName"), v("uiBirthday"), v("uiMobile"), v("uiPhone"), v("uiQQ"), v("uiMsn"),
        parseInt(v("uiRegion") || "0", 10), parseInt(v("uiZone") || "0", 10), parseInt(v("uiArea") || "0", 10), v("uiAddress"), v("uiOtherArea"), parseInt(v("uiPrivacy"), 10));
    document.getElementById("uiMessage").innerHTML = r.value == "0" ? "资料已保存。" : (r.value || r.error.Message);
}
uiFill("uiRegion", Controls_Member_UserInfoUpdate.GetRegionList(<%= userCityID %>));
</script>
