<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.AreaManageTemplate" %>
<table border="1" cellspacing="0" cellpadding="3">
<tr><th>楼宇名称</th><th>地区</th><th>片区</th><th>物业类型</th><th>地址</th><th>状态</th><th>提交时间</th><th>操作</th></tr>
<asp:Repeater ID="repArea" runat="server" OnItemDataBound="repArea_ItemDataBound"><ItemTemplate>
<tr><td><%# HttpUtility.HtmlEncode(Eval("name").ToString()) %></td><td><%# Eval("regionName") %></td><td><%# Eval("zoneName") %></td><td><%# Eval("className") %></td>
<td><%# HttpUtility.HtmlEncode(Eval("address").ToString()) %></td><td><%# Eval("AreaStateName") %><asp:Label ID="lblState" runat="server" Text='<%# Eval("state") %>' Visible="false" /></td><td><%# Eval("postTime", "{0:yyyy-MM-dd}") %></td>
<td><a id="lnkModify" runat="server" href='<%# "/Rest/Manage/AreaModify.aspx?areaID=" + Eval("id") %>'>修改</a><asp:Label ID="lblModify" runat="server" Text="修改" Visible="false" />
<a id="lnkDelete" runat="server" href='<%# "javascript:areaDelete(" + Eval("id") + ")" %>'>删除</a><asp:Label ID="lblDelete" runat="server" Text="删除" Visible="false" /></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Label ID="lblMsg" runat="server" Text="您还没有提交过楼宇。" Visible="false" />
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="false" JavascriptFunction="getAreaList" />
