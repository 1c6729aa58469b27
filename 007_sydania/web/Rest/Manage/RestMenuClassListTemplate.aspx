<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestMenuClassListTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestMenuClassListTemplate.ascx" TagPrefix="uc" TagName="RestMenuClassListTemplate" %>
<uc:RestMenuClassListTemplate ID="RestMenuClassListTemplate1" runat="server" />
