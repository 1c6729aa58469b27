<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.ShopCommentsManageTemplate" %>
<asp:Repeater ID="rptComments" runat="server" OnItemDataBound="rptComments_ItemDataBound">
<ItemTemplate>
<div>
<input type="hidden" id="hidKPoint" runat="server" value='<%# Eval("KPoint") %>' />
<input type="hidden" id="hidSPoint" runat="server" value='<%# Eval("SPoint") %>' />
<input type="hidden" id="hidAudting" runat="server" value='<%# Eval("Auditing") %>' />
<p><%# Eval("row") %>. <b><%# Server.HtmlEncode(Eval("title").ToString()) %></b>　<%# Server.HtmlEncode(Eval("nickName").ToString()) %> 发表于 <asp:Label ID="lblPostTime" runat="server" Text='<%# Eval("PostTime") %>' />
<span id="divAudting" runat="server">[<asp:Label ID="lblAudting" runat="server" />]</span></p>
<p>口味：<asp:Label ID="lblKPoint" runat="server" Text='<%# Eval("KPoint") %>' />分　服务：<asp:Label ID="lblSPoint" runat="server" Text='<%# Eval("SPoint") %>' />分　推荐菜式：<%# Server.HtmlEncode(Eval("FMenu").ToString()) %></p>
<div><%# Eval("Content") %></div>
<div id="divReply" runat="server"><table><tr id="trReplyInfo" runat="server"><td>
<asp:Label ID="lblReplyUserName" runat="server" Text='<%# Eval("replySourceName") + " " + Eval("ReplyUserName") %>' />回复（<asp:Label ID="lblReplyTime" runat="server" Text='<%# Eval("replyTime") %>' />）：<asp:Label ID="lblReply" runat="server" Text='<%# Eval("reply") %>' />
</td></tr></table></div>
<asp:Label ID="lblReplySource" runat="server" Text='<%# Eval("replySource") %>' Visible="false" />
<asp:Panel ID="panManageButton" runat="server" Visible="false">
<a href="javascript:CommentReply(<%# Eval("Id") %>)">回复</a>
<a href="javascript:CommentAuditing(<%# Eval("Id") %>,1)">审核通过</a>
<a href="javascript:CommentAuditing(<%# Eval("Id") %>,-1)">作废</a>
<a href="javascript:CommentDelete(<%# Eval("Id") %>)">删除</a>
</asp:Panel>
</div>
</ItemTemplate>
</asp:Repeater>
<asp:Label ID="lblMsg" runat="server" Text="还没有留言。" Visible="false" />
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="5" SendPageNo="true" />
