<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestManage_NewsTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestManage_NewsTemplate.ascx" TagPrefix="uc" TagName="Controls_Rest_Manage_RestManage_NewsTemplate" %>
<uc:Controls_Rest_Manage_RestManage_NewsTemplate ID="RestManage_NewsTemplate1" runat="server" />
