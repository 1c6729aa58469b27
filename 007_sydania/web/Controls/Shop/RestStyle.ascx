<%@ Control Language="C#" Inherits="Controls_Shop_RestStyle" %>
<div id="divRestStyle" runat="server" visible="false">
<label for="<%= ddlRestStyle.ClientID %>">店铺样式：</label><asp:DropDownList ID="ddlRestStyle" runat="server" /> <span id="spRestStyleMsg"></span>
<script type="text/javascript">
function RestStyle_ddlRestStyle_change() {
    var ddl = document.getElementById("<%= ddlRestStyle.ClientID %>"), msg = document.getElementById("spRestStyleMsg");
    var r = Controls_Shop_RestStyle.RestStyleUpdate(<%= RestID %>, ddl.options[ddl.selectedIndex].text);
    if (r.value > 0) { msg.innerHTML = "样式已更换。"; location.reload(); }
    else msg.innerHTML = r.value == -2 ? "请您先登录！" : r.value == -3 ? "您没有管理这个店铺的权限！" : "更换样式失败！" + (r.error ? r.error.Message : "");
}
</script>
</div>
