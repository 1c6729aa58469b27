<%@ Page Language="C#" MasterPageFile="~/MasterPage/Restaurant.master" Inherits="Shop_Intro" ValidateRequest="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<asp:PlaceHolder ID="phIntro" runat="server"></asp:PlaceHolder>
</asp:Content>
