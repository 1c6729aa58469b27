<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestMenuManageTemplate" %>
<table border="1" cellspacing="0" cellpadding="3">
<tr><th>序号</th><th>菜名</th><th>价格</th><th>每日份数</th><th>操作</th></tr>
<asp:Repeater ID="rptRestMenu" runat="server"><ItemTemplate>
<tr><td><%# orderNumber++ %></td><td><%# HttpUtility.HtmlEncode(Eval("name").ToString()) %></td><td><%# Eval("price", "{0:0.00}") %></td><td><%# Eval("amount") %></td>
<td><a href="javascript:EditMenu(<%# Eval("id") %>)">修改</a> <a href="javascript:Manage(<%# Eval("id") %>, 3)">上移</a> <a href="javascript:Manage(<%# Eval("id") %>, 2)">下移</a> <a href="javascript:Manage(<%# Eval("id") %>, 1)">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="false" JavascriptFunction="GetList" />
<asp:Label ID="lblMsg" runat="server" Visible="false" Text="这个分类还没有菜品。" />
