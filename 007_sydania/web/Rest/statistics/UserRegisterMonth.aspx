<%@ Page Language="C#" Inherits="Rest_statistics_UserRegisterMonth" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员注册量月报表</title></head>
<body>
<form id="form1" runat="server">
<div id="divDemo" runat="server">您还没有申请统计系统授权！<a href="/Rest/System/Info.aspx">查看授权信息</a></div>
<div id="divContent" runat="server">
<h3>会员注册量月报表</h3>
<p>地区：<asp:DropDownList ID="ddlProvince" runat="server" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlCity" runat="server" OnSelectedIndexChanged="ddlCity_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">城市</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="ddlRegion" runat="server" OnSelectedIndexChanged="ddlRegion_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">地区</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="ddlZone" runat="server"><asp:ListItem Value="0">片区</asp:ListItem></asp:DropDownList></p>
<p>月份：<asp:DropDownList ID="ddlStartYear" runat="server" />年<asp:DropDownList ID="ddlStartMonth" runat="server" />月 至 <asp:DropDownList ID="ddlEndYear" runat="server" />年<asp:DropDownList ID="ddlEndMonth" runat="server" />月
订单状态：<select id="ddlState" runat="server"><option value="-3">全部</option><option value="0">未处理</option><option value="1" selected="selected">已完成</option><option value="-1">已作废</option><option value="-2">虚假</option></select>
<asp:Button ID="Button1" runat="server" OnClick="Button1_Click" Text="查询" />
<asp:Button ID="Button2" runat="server" OnClick="Button2_Click" Text="导出Excel" /></p>
<p>总会员注册量：<span id="lblUserCount" runat="server"></span>　总订单笔数：<span id="lblTotalCount" runat="server"></span>　总订单金额：<span id="lblTotal" runat="server"></span></p>
<asp:Repeater ID="Repeater1" runat="server">
<HeaderTemplate><table border="1"><tr><th>月份</th><th>会员注册量</th><th>订单笔数</th><th>订单金额（元）</th><th>人均消费（元）</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("deliverdate") %></td><td><%# Eval("usercount") %></td><td><%# Eval("totalcount") %></td><td><%# Eval("total") %></td><td><%# Eval("ave") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" OnChangePageClick="PageControl_Click" />
</div>
</form>
</body>
</html>
