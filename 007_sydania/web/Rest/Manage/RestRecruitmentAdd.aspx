<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestRecruitmentAdd" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestRecruitmentAdd.ascx" TagPrefix="uc" TagName="RestRecruitmentAdd" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>发布招聘信息</title></head>
<body>
<form id="form1" runat="server">
<uc:RestRecruitmentAdd ID="RestRecruitmentAdd1" runat="server" />
</form>
</body>
</html>
