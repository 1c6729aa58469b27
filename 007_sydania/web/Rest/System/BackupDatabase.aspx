<%@ Page Language="C#" Inherits="Rest_System_BackupDatabase" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>备份数据库</title></head>
<body>
<form id="form1" runat="server">
<h2>备份数据库</h2>
<p>把整个数据库备份为脚本文件，保存在 /App_Data/Backup/ 下。</p>
<p><asp:Button ID="btnBackUp" runat="server" Text="开始备份" OnClick="btnBackUp_Click" /></p>
<p><asp:Label ID="lberror" runat="server" /></p>
<p><a href="/Rest/System/RevertDatabase.aspx">还原数据库</a></p>
</form>
</body>
</html>
