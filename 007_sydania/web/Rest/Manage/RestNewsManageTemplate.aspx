<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestNewsManageTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestNewsManageTemplate.ascx" TagPrefix="uc" TagName="RestNewsManageTemplate" %>
<uc:RestNewsManageTemplate ID="RestNewsManageTemplate1" runat="server" />
