<%@ Page Language="C#" MasterPageFile="~/MasterPage/Restaurant.master" Inherits="Shop_Default" ValidateRequest="false" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
<input type="hidden" id="hdRestId" runat="server" />
<asp:PlaceHolder ID="phDeliverAddress" runat="server"></asp:PlaceHolder>
<asp:PlaceHolder ID="phDeliverDate" runat="server"></asp:PlaceHolder>
<asp:PlaceHolder ID="phDeliverMenu" runat="server"></asp:PlaceHolder>
</asp:Content>
