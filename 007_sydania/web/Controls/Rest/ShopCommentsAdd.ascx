<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.ShopCommentsAdd" %>
<input type="hidden" id="hidRestID" runat="server" />
<input type="hidden" id="hidShopCommentsID" runat="server" />
<asp:TextBox ID="tbPostTime" runat="server" />
<asp:Label ID="lblPostTime" runat="server" />
<asp:Label ID="lblRestName" runat="server" />
<input type="hidden" id="hidUserID" runat="server" />
<asp:TextBox ID="tbTitle" runat="server" />
<asp:TextBox ID="tbFMenu" runat="server" />
<FCKeditorV2:FCKeditor ID="fckContent" runat="server" />
<asp:Label ID="lblNickName" runat="server" />
