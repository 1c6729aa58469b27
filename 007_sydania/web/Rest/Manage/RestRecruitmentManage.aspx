<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestRecruitmentManage" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestRecruitmentManage.ascx" TagPrefix="uc" TagName="RestRecruitmentManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>招聘信息管理</title></head>
<body>
<form id="form1" runat="server">
<uc:RestRecruitmentManage ID="RestRecruitmentManage1" runat="server" />
</form>
</body>
</html>
