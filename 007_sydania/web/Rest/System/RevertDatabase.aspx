<%@ Page Language="C#" Inherits="Rest_System_RevertDatabase" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>还原数据库</title></head>
<body>
<form id="form1" runat="server">
<h2>还原数据库</h2>
<table>
<tr><th>备份文件</th><th>备份时间</th><th>操作</th></tr>
<% if (ds.Tables.Count > 0) foreach (System.Data.DataRow dr in ds.Tables[0].Rows) { %>
<tr><td><%= HttpUtility.HtmlEncode(dr["fileName"].ToString()) %></td><td><%= dr["fileDate"] %></td>
<td><a href="javascript:void(0)" data-path="<%= HttpUtility.HtmlAttributeEncode(dr["filePath"].ToString()) %>" onclick="dataBase('Revertfile', this)">还原</a>
<a href="javascript:void(0)" data-path="<%= HttpUtility.HtmlAttributeEncode(dr["filePath"].ToString()) %>" onclick="dataBase('Deletefile', this)">删除</a></td></tr>
<% } %>
</table>
<p id="pMsg"></p>
<p><a href="/Rest/System/BackupDatabase.aspx">备份数据库</a></p>
<script type="text/javascript">
function dataBase(cmd, a) {
    if (!confirm(cmd == "Revertfile" ? "还原会用备份覆盖现有数据，确定还原吗？" : "确定删除这个备份文件吗？")) return;
    var xhr = new XMLHttpRequest();
    xhr.open("GET", "/Rest/System/Ajax/AjaxDataBase.aspx?cmd=" + cmd + "&filePath=" + encodeURIComponent(a.getAttribute("data-path").replace(/\\/g, "-")), false);
    xhr.send(null);
    var ok = xhr.responseText == "1";
    document.getElementById("pMsg").innerHTML = cmd == "Revertfile" ? (ok ? "还原成功！" : "还原失败！") : (ok ? "删除成功！" : "删除失败！");
    if (ok && cmd == "Deletefile") location.reload();
}
</script>
</form>
</body>
</html>
