<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuElementManageTemplate" %>
<asp:Label ID="lblRestID" runat="server" Visible="false" />
<table border="1" cellspacing="0" cellpadding="3">
<tr><th>配品名称</th><th>类别</th><th>提供份数</th><th>说明</th><th>操作</th></tr>
<asp:Repeater ID="rep" runat="server"><ItemTemplate>
<tr><td><%# HttpUtility.HtmlEncode(Eval("name").ToString()) %></td><td><%# Eval("className") %></td><td><%# Eval("amount") %></td><td><%# HttpUtility.HtmlEncode(Eval("note").ToString()) %></td>
<td><a href="javascript:Edit(<%# Eval("id") %>)">修改</a> <a href="javascript:Delete(<%# Eval("id") %>)">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="false" JavascriptFunction="GetList" />
