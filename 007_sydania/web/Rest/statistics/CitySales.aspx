<%@ Page Language="C#" Inherits="Rest_statistics_CitySales" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>城区销售排行榜</title></head>
<body>
<form id="form1" runat="server">
<div id="divDemo" runat="server">您还没有申请统计系统授权！<a href="/Rest/System/Info.aspx">查看授权信息</a></div>
<div id="divContent" runat="server">
<h3>城区销售排行榜</h3>
<input type="hidden" id="hidType" runat="server" value="1" />
<input type="hidden" id="hidOrderByName" runat="server" />
<input type="hidden" id="hidOrderByMark" runat="server" />
<p><asp:LinkButton ID="lbtDay" runat="server" OnClick="lbtDay_Click" Text="当天排行" />
<asp:LinkButton ID="lbtMonth" runat="server" OnClick="lbtMonth_Click" Text="当月排行" CssClass="select" />
<asp:LinkButton ID="lbtAll" runat="server" OnClick="lbtAll_Click" Text="总排行" />
<asp:LinkButton ID="lbtDefined" runat="server" OnClick="lbtDefined_Click" Text="自定义时间" /></p>
<div id="divTime" runat="server">排行时间：<asp:Label ID="lblTime" runat="server" /></div>
<div id="divSelectTime" runat="server">送餐日期：<asp:TextBox ID="tbStartDate" runat="server" /> 至 <asp:TextBox ID="tbEndDate" runat="server" />（yyyy-MM-dd）</div>
<p>订单状态：<select id="ddlState" runat="server"><option value="-3">全部</option><option value="0">未处理</option><option value="1" selected="selected">已完成</option><option value="-1">已作废</option><option value="-2">虚假</option></select>
<asp:Button ID="Button1" runat="server" OnClick="Button1_Click" Text="查询" />
<asp:Button ID="Button2" runat="server" OnClick="Button2_Click" Text="导出Excel" /></p>
<p>订单总笔数：<span id="lblTotalCount" runat="server"></span>　订单总金额：<span id="lblTotal" runat="server"></span></p>
<asp:Repeater ID="Repeater1" runat="server">
<HeaderTemplate><table border="1"><tr><th>排名</th><th>城区</th><th><asp:LinkButton ID="lbtOrderByTotalCount" runat="server" OnClick="OrderByTotalCount" Text='<%# "订单笔数" + getPoint(0) %>' /></th><th><asp:LinkButton ID="lbtOrderByTotal" runat="server" OnClick="OrderByTotal" Text='<%# "销售额（元）" + getPoint(1) %>' /></th><th><asp:LinkButton ID="lbtOrderByAve" runat="server" OnClick="OrderByAve" Text='<%# "平均每笔（元）" + getPoint(2) %>' /></th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# (PageNo - 1) * MyPageControl1.PageSize + Container.ItemIndex + 1 %></td><td><%# Eval("name") %></td><td><%# Eval("totalcount") %></td><td><%# Eval("total") %></td><td><%# Eval("ave") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" OnChangePageClick="PageControl_Click" />
</div>
</form>
</body>
</html>
