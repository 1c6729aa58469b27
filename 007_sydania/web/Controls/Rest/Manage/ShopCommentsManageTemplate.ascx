<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.ShopCommentsManageTemplate" %>
<table border="1" cellspacing="0" cellpadding="3">
<tr><th>序号</th><th>留言</th><th>口味</th><th>服务</th><th>状态</th><th>操作</th></tr>
<asp:Repeater ID="rptComments" runat="server" OnItemDataBound="rptComments_ItemDataBound"><ItemTemplate>
<tr><td><%# Eval("row") %></td>
<td><b><%# HttpUtility.HtmlEncode(Eval("title").ToString()) %></b>　<%# HttpUtility.HtmlEncode(Eval("nickName").ToString()) %>　<%# Eval("PostTime", "{0:yyyy-MM-dd HH:mm}") %><br /><%# HttpUtility.HtmlEncode(Eval("Content").ToString()) %>
<br />回复：<%# HttpUtility.HtmlEncode(Eval("reply").ToString()) %><br /><label for="reply<%# Eval("Id") %>">回复内容：</label><input type="text" id="reply<%# Eval("Id") %>" size="40" /> <a href="javascript:ReplySave(<%# Eval("Id") %>)">保存回复</a></td>
<td><input type="hidden" id="hidKPoint" runat="server" value='<%# Eval("KPoint") %>' /><%# Eval("KPoint") %><asp:Label ID="lblKPoint" runat="server" /></td>
<td><input type="hidden" id="hidSPoint" runat="server" value='<%# Eval("SPoint") %>' /><%# Eval("SPoint") %><asp:Label ID="lblSPoint" runat="server" /></td>
<td><input type="hidden" id="hidAudting" runat="server" value='<%# Eval("Auditing") %>' /><asp:Label ID="lblAudting" runat="server" /></td>
<td><a href="javascript:Auditing(<%# Eval("Id") %>, 1)">审核通过</a> <a href="javascript:Auditing(<%# Eval("Id") %>, -1)">作废</a>
<a href="/Rest/Manage/ShopCommentsAdd.aspx?restID=<%# Eval("ShopID") %>&amp;ShopCommentsID=<%# Eval("Id") %>">修改</a> <a href="javascript:Delete(<%# Eval("Id") %>)">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="false" JavascriptFunction="GetList" />
<asp:Label ID="lblMsg" runat="server" Visible="false" Text="没有留言。" />
