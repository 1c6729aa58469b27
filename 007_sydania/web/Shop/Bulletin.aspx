<%@ Page Language="C#" MasterPageFile="~/MasterPage/Restaurant.master" Inherits="Shop_Bulletin" ValidateRequest="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:PlaceHolder ID="phBulletinClass" runat="server"></asp:PlaceHolder>
</asp:Content>
