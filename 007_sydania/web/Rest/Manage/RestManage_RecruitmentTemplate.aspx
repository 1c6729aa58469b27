<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestManage_RecruitmentTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestManage_RecruitmentTemplate.ascx" TagPrefix="uc" TagName="RestManage_RecruitmentTemplate" %>
<uc:RestManage_RecruitmentTemplate ID="RestManage_RecruitmentTemplate1" runat="server" />
