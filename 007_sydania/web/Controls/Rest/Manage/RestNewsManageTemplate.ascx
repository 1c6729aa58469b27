<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestNewsManageTemplate" %>
<table border="1" cellspacing="0" cellpadding="3">
<tr><th>标题</th><th>分类</th><th>发布时间</th><th>有效期</th><th>状态</th><th>操作</th></tr>
<asp:Repeater ID="dlt" runat="server" OnItemDataBound="dlt_ItemDataBound"><ItemTemplate>
<tr><td><asp:Label ID="lblTitle" runat="server" Text='<%# Eval("title") %>' /><asp:Label ID="lblID" runat="server" Visible="false" Text='<%# Eval("id") %>' /><asp:Label ID="lblRestID" runat="server" Visible="false" Text='<%# Eval("restID") %>' /></td>
<td><%# Eval("className") %></td><td><%# Eval("postTime", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("startTime", "{0:yyyy-MM-dd}") %> 至 <%# Eval("endTime", "{0:yyyy-MM-dd}") %></td>
<td><asp:Label ID="lblState" runat="server" Visible="false" Text='<%# Eval("state") %>' /><asp:Label ID="lblIsDelete" runat="server" Visible="false" Text='<%# Eval("isDelete") %>' /><asp:Label ID="lblIsOverdue" runat="server" Visible="false" Text='<%# Eval("isOverdue") %>' />
<%# Convert.ToInt32(Eval("isDelete")) == 1 ? "已删除" : Convert.ToInt32(Eval("state")) == 1 ? "已发布" : "未发布" %><%# Convert.ToInt32(Eval("isOverdue")) == 1 ? "（已过期）" : "" %></td>
<td><a id="lnkEdit" runat="server" href="javascript:void(0)">修改</a> <a id="lnkDelete" runat="server" href="javascript:void(0)">删除</a>
<a href="javascript:UpdateState(<%# Eval("id") %>, <%# Convert.ToInt32(Eval("state")) == 1 ? 0 : 1 %>)" style='<%# Convert.ToInt32(Eval("isDelete")) == 1 ? "display:none" : "" %>'><%# Convert.ToInt32(Eval("state")) == 1 ? "停止发布" : "发布" %></a></td></tr>
<tr id="trReply" runat="server" visible="false"><td colspan="6">回复：<asp:Label ID="lblReply" runat="server" Text='<%# Eval("reply") %>' /></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="false" JavascriptFunction="GetList" />
<asp:Label ID="lblMsg" runat="server" Visible="false" Text="没有新闻。" />
