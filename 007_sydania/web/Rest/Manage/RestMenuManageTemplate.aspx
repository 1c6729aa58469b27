<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestMenuManageTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestMenuManageTemplate.ascx" TagPrefix="uc" TagName="RestMenuManageTemplate" %>
<uc:RestMenuManageTemplate ID="RestMenuManageTemplate1" runat="server" />
