<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.ShopCommentsManage" %>
<input type="hidden" id="hidRestID" runat="server" />
<h3><asp:Label ID="lblRestName" runat="server" /> 留言板</h3>
<asp:DropDownList ID="ddlAuditing" runat="server">
<asp:ListItem Value="-2" Text="全部留言" /><asp:ListItem Value="0" Text="未审核" /><asp:ListItem Value="1" Text="已审核" /><asp:ListItem Value="-1" Text="作废" />
</asp:DropDownList>
<script type="text/javascript">
function CommentsRestID() { return parseInt(document.getElementById("<%= hidRestID.ClientID %>").value, 10); }
function GetList(page) {
    location.href = "?restID=" + CommentsRestID() + "&auditing=" + document.getElementById("<%= ddlAuditing.ClientID %>").value + "&pageNo=" + page;
}
function CommentsResult(r, ok) {
    if (r.error) alert(r.error.Message);
    else if (r.value == "1") location.reload();
    else alert(r.value == "0" ? ok : r.value);
}
function CommentDelete(id) {
    if (confirm("确定删除这条留言吗？")) CommentsResult(sydania.Web.Controls.Rest.ShopCommentsManage.Delete(id, CommentsRestID()), "删除失败！");
}
function CommentAuditing(id, auditing) {
    CommentsResult(sydania.Web.Controls.Rest.ShopCommentsManage.Auditing(id, CommentsRestID(), auditing), "审核失败！");
}
function CommentReply(id) {
    var content = prompt("回复内容：", "");
    if (content == null) return;
    if (content.replace(/\s/g, "") == "") { alert("请填写回复内容！"); return; }
    CommentsResult(sydania.Web.Controls.Rest.ShopCommentsManage.ReplySave(id, content), "回复失败！");
}
(function () {
    var m = /[?&]auditing=(-?\d+)/.exec(location.search);
    if (m) document.getElementById("<%= ddlAuditing.ClientID %>").value = m[1];
})();
</script>
