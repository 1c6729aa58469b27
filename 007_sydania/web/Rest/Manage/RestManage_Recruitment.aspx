<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestManage_Recruitment" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestManage_Recruitment.ascx" TagPrefix="uc" TagName="RestManage_Recruitment" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>招聘信息管理</title></head>
<body>
<form id="form1" runat="server">
<uc:RestManage_Recruitment ID="RestManage_Recruitment1" runat="server" />
</form>
</body>
</html>
