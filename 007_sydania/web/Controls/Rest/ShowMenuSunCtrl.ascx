<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.ShowMenuSunCtrl" %>
<asp:Label ID="lblRestID" runat="server" />
<asp:Label ID="lblClassID" runat="server" />
<input type="hidden" id="classID" runat="server" />
<asp:DataList ID="dltMenuClass" runat="server"><ItemTemplate></ItemTemplate></asp:DataList>
<asp:TextBox ID="tbKeyWord" runat="server" />
<asp:DropDownList ID="ddlSort" runat="server" OnSelectedIndexChanged="ddlSort_SelectedIndexChanged" AutoPostBack="true" />
<cc1:myPageControl ID="MyPageControl1" runat="server" OnChangePageClick="MyPageControl1_ChangePageClick" />
<asp:DataList ID="menuList" runat="server"><ItemTemplate></ItemTemplate></asp:DataList>
