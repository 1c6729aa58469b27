<%@ Control Language="C#" Inherits="Controls_MyDelivery_MyAddress" %>
<input type="hidden" id="hdHistoryUserAddressId" runat="server" />
<div>我的送餐地址 <a href="/User/UserAddressAppend.aspx">添加</a> <a href="/User/UserAddressList.aspx">管理</a></div>
<ul id="MyAddress_list"></ul>
<script type="text/javascript">
function myAddressShow() {
    var r = Controls_MyDelivery_MyAddress.GetAddressList();
    var ul = document.getElementById("MyAddress_list"), html = "";
    var current = document.querySelector("input[id$='hdHistoryUserAddressId']").value;
    if (r.value) for (var i = 0; i < r.value.length; i++) {
        var a = r.value[i], text = (a.TypeName || a.AreaName) + "：" + a.AreaName + " " + a.Address + " " + a.ContactPerson;
        if (a.Id == current) document.querySelector("input[id$='hdHistoryAreaId']").value = a.AreaId;
        html += "<li>" + (a.Id == current ? "<b>" : "") + text.replace(/</g, "&lt;") + (a.Id == current ? "</b>" : "")
            + " <a href=\"" + location.pathname + "?AddressId=" + a.Id + "\">选择</a> <a href=\"javascript:myAddressDel(" + a.Id + ")\">删除</a></li>";
    }
    ul.innerHTML = html;
}
function myAddressDel(id) {
    if (!confirm("确定删除这个送餐地址吗？")) return;
    var r = Controls_MyDelivery_MyAddress.DelAddress(id);
    if (r.value == "0") myAddressShow();
    else alert(r.value == "-1" ? "请先登录!" : (r.value || r.error.Message));
}
myAddressShow();
</script>
