<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>提示</title></head>
<body>
<p><%= Server.HtmlEncode(Request.QueryString["msg"] ?? "") %></p>
<p><a href="javascript:history.back()">返回</a> <a href="/">首页</a></p>
</body>
</html>
