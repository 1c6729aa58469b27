<%@ Page Language="C#" Inherits="Rest_Manage_RestRecruitmentModify" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestRecruitmentAdd.ascx" TagPrefix="uc" TagName="RestRecruitmentAdd" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改招聘信息</title></head>
<body>
<form id="form1" runat="server">
<uc:RestRecruitmentAdd ID="RestRecruitmentAdd1" runat="server" />
</form>
</body>
</html>
