<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.ShopCommentsAdd" %>
<input type="hidden" id="hidRestID" runat="server" />
<input type="hidden" id="hidShopCommentsID" runat="server" />
<input type="hidden" id="hidUserID" runat="server" />
<h3>给<asp:Label ID="lblRestName" runat="server" />留言</h3>
<p><asp:Label ID="lblNickName" runat="server" /> 留言时间：<asp:Label ID="lblPostTime" runat="server" /><asp:TextBox ID="tbPostTime" runat="server" /></p>
<p><label for="<%= tbTitle.ClientID %>">标题：</label><asp:TextBox ID="tbTitle" runat="server" MaxLength="100" /></p>
<p><label for="CommentsAdd_KPoint">口味：</label><select id="CommentsAdd_KPoint"><option>5</option><option>4</option><option>3</option><option>2</option><option>1</option></select>
<label for="CommentsAdd_SPoint">服务：</label><select id="CommentsAdd_SPoint"><option>5</option><option>4</option><option>3</option><option>2</option><option>1</option></select></p>
<p><label for="<%= tbFMenu.ClientID %>">推荐菜式：</label><asp:TextBox ID="tbFMenu" runat="server" MaxLength="100" /></p>
<p><label for="<%= fckContent.ClientID %>">留言内容：</label><FCKeditorV2:FCKeditor ID="fckContent" runat="server" /></p>
<p><input type="button" value="发表留言" onclick="CommentsAdd_Submit()" /></p>
<script type="text/javascript">
(function () {
    if (<%= KPoint %> > 0) document.getElementById("CommentsAdd_KPoint").value = "<%= KPoint %>";
    if (<%= SPoint %> > 0) document.getElementById("CommentsAdd_SPoint").value = "<%= SPoint %>";
})();
function CommentsAdd_Submit() {
    var id = parseInt(document.getElementById("<%= hidShopCommentsID.ClientID %>").value, 10);
    var postTime = id > 0 ? document.getElementById("<%= tbPostTime.ClientID %>").value : document.getElementById("<%= lblPostTime.ClientID %>").innerHTML;
    var r = sydania.Web.Controls.Rest.ShopCommentsAdd.Add(parseInt(document.getElementById("<%= hidRestID.ClientID %>").value, 10), id,
        document.getElementById("<%= tbTitle.ClientID %>").value, parseInt(document.getElementById("CommentsAdd_KPoint").value, 10), 0,
        parseInt(document.getElementById("CommentsAdd_SPoint").value, 10), 0, 0, document.getElementById("<%= tbFMenu.ClientID %>").value, "", "",
        document.getElementById("<%= fckContent.ClientID %>").value, postTime);
    if (r.error) { alert(r.error.Message); return; }
    if (r.value == "1" || r.value == "2") { alert(r.value == "1" ? "留言已发表，谢谢！" : "留言已修改！"); location.reload(); }
    else alert(r.value);
}
</script>
