<%@ Page Language="C#" MasterPageFile="~/MasterPage/Restaurant.master" Inherits="Shop_BulletinView" ValidateRequest="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:PlaceHolder ID="phBulletinView" runat="server"></asp:PlaceHolder>
</asp:Content>
