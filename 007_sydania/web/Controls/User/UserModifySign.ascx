<%@ Control Language="C#" Inherits="Controls_User_UserModifySign" %>
<h2>个人签名</h2>
<table>
<tr><td><label for="<%= tbSign.ClientID %>">签名：</label></td><td><input type="text" id="tbSign" runat="server" maxlength="100" /></td></tr>
<tr><td><label for="<%= tbNote.ClientID %>">个人说明：</label></td><td><textarea id="tbNote" runat="server" rows="4" cols="40"></textarea></td></tr>
</table>
<p><input type="button" value="保存签名" onclick="modifySign()" /> <span id="msSignMessage"></span></p>
<script type="text/javascript">
function modifySign() {
    var r = Controls_User_UserModifySign.SaveForm(document.getElementById("<%= tbSign.ClientID %>").value, document.getElementById("<%= tbNote.ClientID %>").value);
    document.getElementById("msSignMessage").innerHTML = r.value == "0" ? "签名已保存。" : (r.value || r.error.Message);
}
</script>
