<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestMenuClassListTemplate" %>
<asp:Label ID="lblRestID" runat="server" Visible="false" />
<table border="1" cellspacing="0" cellpadding="3">
<tr><th>序号</th><th>分类名称</th><th>外卖</th><th>提前预订</th><th>说明</th><th>操作</th></tr>
<asp:Repeater ID="repMenuClass" runat="server"><ItemTemplate>
<tr><td><%# Eval("num") %></td><td><%# HttpUtility.HtmlEncode(Eval("name").ToString()) %></td><td><%# Convert.ToInt32(Eval("isDeliver")) == 1 ? "外卖菜单" : "非外卖菜单" %></td><td><%# Eval("reserveName") %></td><td><%# HttpUtility.HtmlEncode(Eval("note").ToString()) %></td>
<td><a href="javascript:EditClass(<%# Eval("id") %>)">修改</a> <a href="javascript:ClassManage(<%# Eval("id") %>, 3)">上移</a> <a href="javascript:ClassManage(<%# Eval("id") %>, 2)">下移</a> <a href="javascript:ClassManage(<%# Eval("id") %>, 1)">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
