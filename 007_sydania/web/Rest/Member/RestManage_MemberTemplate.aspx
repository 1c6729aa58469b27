<%@ Page Language="C#" Inherits="Rest_Member_RestManage_MemberTemplate" ValidateRequest="false" %>
<table border="1" cellspacing="0" cellpadding="3">
<tr><th>ID</th><th>邮箱</th><th>昵称</th><th>真实姓名</th><th>手机</th><th>注册时间</th><th>操作</th></tr>
<asp:Repeater ID="rep" runat="server" OnItemDataBound="rpt_ItemDataBound"><ItemTemplate>
<tr><td><%# Eval("UserId") %></td><td><%# HttpUtility.HtmlEncode((string)Eval("Email")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("NickName")) %></td>
<td><%# HttpUtility.HtmlEncode((string)Eval("UserDetail.TrueName")) %></td><td><%# HttpUtility.HtmlEncode((string)Eval("UserDetail.Mobile")) %></td><td><%# Eval("RegTime", "{0:yyyy-MM-dd HH:mm}") %></td>
<td><a href="javascript:showUser(<%# Eval("UserId") %>)">详细</a> <a href="javascript:resetPassword(<%# Eval("UserId") %>)">重置密码</a> <a href="javascript:delUser(<%# Eval("UserId") %>)">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<p>共 <%= cnt %> 位会员</p>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="false" JavascriptFunction="getMemberList" />
