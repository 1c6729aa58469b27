<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestRecruitmentManageTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestManageRecruitmentTemplate.ascx" TagPrefix="uc" TagName="RestManageRecruitmentTemplate" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:RestManageRecruitmentTemplate ID="RestRecruitmentManageTemplate1" runat="server" />
</form>
</body>
</html>
