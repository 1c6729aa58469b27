<%@ Page Language="C#" MasterPageFile="~/MasterPage/Restaurant.master" Inherits="Shop_Comments" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/ShopCommentsManage.ascx" TagName="ShopCommentsManage" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/Rest/ShopCommentsManageTemplate.ascx" TagName="ShopCommentsManageTemplate" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/Rest/ShopCommentsAdd.ascx" TagName="ShopCommentsAdd" TagPrefix="uc1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<uc1:ShopCommentsManage ID="ShopCommentsManage1" runat="server" />
<uc1:ShopCommentsManageTemplate ID="ShopCommentsManageTemplate1" runat="server" />
<uc1:ShopCommentsAdd ID="ShopCommentsAdd1" runat="server" />
</asp:Content>
