<%@ Page Language="C#" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>提示</title></head>
<body>
<p><%= HttpUtility.HtmlEncode(Request.QueryString["message"]) %></p>
<p><a href="/adminweb/Login.aspx">管理员登录</a></p>
</body>
</html>
