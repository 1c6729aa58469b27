<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.AreaManageTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/AreaManageTemplate.ascx" TagPrefix="uc" TagName="AreaManageTemplate" %>
<uc:AreaManageTemplate ID="AreaManageTemplate1" runat="server" />
