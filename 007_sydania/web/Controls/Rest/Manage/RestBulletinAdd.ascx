<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestBulletinAdd" %>
<h2><asp:Label ID="lblRestName" runat="server" /> 发布公告</h2>
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:HiddenField ID="hidRestBulletinID" runat="server" />
<p><label for="<%= tbTitle.ClientID %>">标题：</label><asp:TextBox ID="tbTitle" runat="server" Columns="40" /></p>
<p><label for="<%= ddlClass.ClientID %>">分类：</label><asp:DropDownList ID="ddlClass" runat="server" /></p>
<p><label for="<%= tbStartTime.ClientID %>">开始日期：</label><asp:TextBox ID="tbStartTime" runat="server" Columns="10" />
<label for="<%= tbEndTime.ClientID %>">结束日期：</label><asp:TextBox ID="tbEndTime" runat="server" Columns="10" onchange="ShowTimeSpan()" />
<asp:Label ID="lblTimeSpan" runat="server" /></p>
<p>内容：</p>
<FCKeditorV2:FCKeditor ID="FCKNote" runat="server" Rows="8" Columns="60" />
<p><input type="button" id="btnSubmit" runat="server" value="保存" onclick="Save()" /> <a href="javascript:Back()">返回公告列表</a></p>
<p id="pMsg"></p>
<script type="text/javascript">
function byId(id) { return document.getElementById(id); }
function Back() { location.href = "/Rest/Manage/RestBulletinManage.aspx?restId=" + byId("<%= hidRestID.ClientID %>").value; }
function ShowTimeSpan() {
    var r = RestBulletinAdd.GetTimeSpan(byId("<%= tbEndTime.ClientID %>").value);
    byId("<%= lblTimeSpan.ClientID %>").innerHTML = r.error ? "日期格式不正确" : r.value;
}
var ddl = byId("<%= ddlClass.ClientID %>");
if (ddl.value == "0" && ddl.options.length > 1) ddl.selectedIndex = 1;
function Save() {
    var r = RestBulletinAdd.Add(parseInt(byId("<%= hidRestID.ClientID %>").value, 10), parseInt(byId("<%= hidRestBulletinID.ClientID %>").value, 10),
        byId("<%= tbTitle.ClientID %>").value, parseInt(byId("<%= ddlClass.ClientID %>").value, 10), byId("<%= FCKNote.ClientID %>").value,
        byId("<%= tbStartTime.ClientID %>").value, byId("<%= tbEndTime.ClientID %>").value);
    if (r.value == "0") { alert("公告已保存。"); Back(); }
    else byId("pMsg").innerHTML = r.error ? r.error.Message : r.value;
}
</script>
