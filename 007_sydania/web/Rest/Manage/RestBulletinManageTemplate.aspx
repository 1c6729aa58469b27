<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestBulletinManageTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestBulletinManageTemplate.ascx" TagPrefix="uc" TagName="RestBulletinManageTemplate" %>
<uc:RestBulletinManageTemplate ID="RestBulletinManageTemplate1" runat="server" />
