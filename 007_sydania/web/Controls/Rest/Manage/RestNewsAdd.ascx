<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestNewsAdd" %>
<h2><asp:Label ID="lblRestName" runat="server" /> 发布新闻</h2>
<input type="hidden" id="hidRestID" runat="server" />
<input type="hidden" id="hidRestNewsID" runat="server" />
<p><label for="<%= tbTitle.ClientID %>">标题：</label><asp:TextBox ID="tbTitle" runat="server" Columns="40" /></p>
<asp:DropDownList ID="ddlClass" runat="server" style="display:none" />
<p><label for="<%= tbStartTime.ClientID %>">发布日期：</label><asp:TextBox ID="tbStartTime" runat="server" Columns="10" ReadOnly="true" />
<label for="<%= tbEndTime.ClientID %>">结束日期：</label><asp:TextBox ID="tbEndTime" runat="server" Columns="10" ReadOnly="true" /></p>
<p>内容：</p>
<FCKeditorV2:FCKeditor ID="FCKNote" runat="server" Rows="8" Columns="60" />
<p><input type="button" value="保存" onclick="Save()" /> <a href="javascript:Back()">返回新闻列表</a></p>
<p id="pMsg"></p>
<script type="text/javascript">
function byId(id) { return document.getElementById(id); }
function Back() { location.href = "/Rest/Manage/RestNewsManage.aspx?restId=" + byId("<%= hidRestID.ClientID %>").value; }
function Save() {
    var r = RestNewsAdd.Add(parseInt(byId("<%= hidRestID.ClientID %>").value, 10), parseInt(byId("<%= hidRestNewsID.ClientID %>").value, 10),
        byId("<%= tbTitle.ClientID %>").value, parseInt(byId("<%= ddlClass.ClientID %>").value, 10) || 0, byId("<%= FCKNote.ClientID %>").value,
        byId("<%= tbStartTime.ClientID %>").value, byId("<%= tbEndTime.ClientID %>").value);
    if (r.value == "0") { alert("新闻已保存。"); Back(); }
    else byId("pMsg").innerHTML = r.error ? r.error.Message : r.value;
}
</script>
