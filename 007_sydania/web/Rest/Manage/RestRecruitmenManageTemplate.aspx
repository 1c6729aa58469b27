<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestRecruitmentManageTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestManageRecruitmentTemplate.ascx" TagPrefix="uc" TagName="RestManageRecruitmentTemplate" %>
<uc:RestManageRecruitmentTemplate ID="RestRecruitmentManageTemplate1" runat="server" />
