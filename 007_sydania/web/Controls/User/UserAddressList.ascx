<%@ Control Language="C#" Inherits="Controls_User_UserAddressList" %>
<div id="divAddressList" runat="server"></div>
<script type="text/javascript">
function editAddress(id) { location.href = "/User/UserAddressEdit.aspx?Id=" + id; }
function removeAddress(id) {
    if (!confirm("确定删除这个送餐地址吗？")) return;
    var r = Controls_User_UserAddressList.DelAddress(id);
    if (r.value == "0") location.reload();
    else alert(r.value || r.error.Message);
}
</script>
