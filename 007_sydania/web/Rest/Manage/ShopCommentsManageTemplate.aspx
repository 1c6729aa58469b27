<%@ Page Language="C#" Inherits="Rest_Manage_ShopCommentsManageTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/ShopCommentsManageTemplate.ascx" TagPrefix="uc" TagName="ShopCommentsManageTemplate" %>
<uc:ShopCommentsManageTemplate ID="ShopCommentsManageTemplate1" runat="server" />
