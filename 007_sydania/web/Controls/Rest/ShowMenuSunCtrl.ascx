<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.ShowMenuSunCtrl" %>
<asp:Label ID="lblRestID" runat="server" Visible="false" />
<asp:Label ID="lblClassID" runat="server" Visible="false" />
<input type="hidden" id="classID" runat="server" value="0" />
<asp:DataList ID="dltMenuClass" runat="server" RepeatDirection="Horizontal">
<ItemTemplate><a href='?restID=<%# Eval("RestId") %>&amp;classID=<%# Eval("id") %>'><%# Eval("name") %></a></ItemTemplate>
</asp:DataList>
<div>
<label for="<%= tbKeyWord.ClientID %>">菜名：</label><asp:TextBox ID="tbKeyWord" runat="server" />
<asp:Button ID="btnSearch" runat="server" Text="查找菜品" OnClick="btnSearch_Click" />
<asp:DropDownList ID="ddlSort" runat="server" OnSelectedIndexChanged="ddlSort_SelectedIndexChanged" AutoPostBack="true">
<asp:ListItem Value="0" Text="默认排序" /><asp:ListItem Value="1" Text="价格从低到高" /><asp:ListItem Value="2" Text="价格从高到低" />
</asp:DropDownList>
</div>
<asp:DataList ID="menuList" runat="server">
<ItemTemplate><b><%# Eval("name") %></b> <%# Eval("price", "{0:0.##}") %>元 <%# Eval("mainNote") %>
<asp:TextBox ID="tbAmount" runat="server" Text="1" Columns="2" />份</ItemTemplate>
</asp:DataList>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="true" OnChangePageClick="MyPageControl1_ChangePageClick" />
