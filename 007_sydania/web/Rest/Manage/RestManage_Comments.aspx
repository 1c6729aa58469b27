<%@ Page Language="C#" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestManage_Comments.ascx" TagPrefix="uc" TagName="RestManage_Comments" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>留言管理</title></head>
<body>
<form id="form1" runat="server">
<uc:RestManage_Comments ID="RestManage_Comments1" runat="server" />
</form>
</body>
</html>
