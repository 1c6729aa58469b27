<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.ShopCommentsAdd" %>
<h2><asp:Label ID="lblRestName" runat="server" /> 添加/修改留言</h2>
<input type="hidden" id="hidRestID" runat="server" />
<input type="hidden" id="hidShopCommentsID" runat="server" />
<input type="hidden" id="hidUserID" runat="server" />
<p>留言人：<asp:Label ID="lblNickName" runat="server" />　留言时间：<asp:TextBox ID="tbPostTime" runat="server" /><asp:Label ID="lblPostTime" runat="server" /></p>
<p><label for="<%= tbTitle.ClientID %>">标题：</label><asp:TextBox ID="tbTitle" runat="server" Columns="40" /></p>
<p><label for="selKPoint">口味：</label><select id="selKPoint"></select>
<label for="selSPoint">服务：</label><select id="selSPoint"></select>
<label for="<%= tbFMenu.ClientID %>">推荐菜：</label><asp:TextBox ID="tbFMenu" runat="server" /></p>
<p>内容：</p>
<FCKeditorV2:FCKeditor ID="fckContent" runat="server" Rows="6" Columns="60" />
<p><input type="button" value="保存" onclick="Save()" /> <a href="javascript:Back()">返回留言列表</a></p>
<p id="pMsg"></p>
<script type="text/javascript">
function byId(id) { return document.getElementById(id); }
function FillPoint(sel, min, max, v) {
    for (var i = min; i <= max; i++) sel.options.add(new Option(i + "分", i));
    sel.value = v;
}
FillPoint(byId("selKPoint"), <%= sydania.Utility.Global.GetApp("KPointMin") %>, <%= sydania.Utility.Global.GetApp("KPointMax") %>, <%= KPoint %>);
FillPoint(byId("selSPoint"), <%= sydania.Utility.Global.GetApp("SPointMin") %>, <%= sydania.Utility.Global.GetApp("SPointMax") %>, <%= SPoint %>);
function Back() { location.href = "/Rest/Manage/ShopCommentsManage.aspx?restID=" + byId("<%= hidRestID.ClientID %>").value; }
function Save() {
    var id = parseInt(byId("<%= hidShopCommentsID.ClientID %>").value, 10);
    var r = ShopCommentsAdd.Add(parseInt(byId("<%= hidRestID.ClientID %>").value, 10), id, byId("<%= tbTitle.ClientID %>").value,
        parseInt(byId("selKPoint").value, 10), 0, parseInt(byId("selSPoint").value, 10), 0, 0, byId("<%= tbFMenu.ClientID %>").value, "", "",
        byId("<%= fckContent.ClientID %>").value, id > 0 ? byId("<%= tbPostTime.ClientID %>").value : byId("<%= lblPostTime.ClientID %>").innerHTML);
    if (r.value == "1" || r.value == "2") { alert(r.value == "1" ? "留言已添加。" : "留言已修改。"); Back(); }
    else byId("pMsg").innerHTML = r.error ? r.error.Message : r.value;
}
</script>
