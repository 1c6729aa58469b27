<%@ Page Language="C#" Inherits="Rest_statistics_SendOrdersTimeStatis" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员要求送餐时间分析</title></head>
<body>
<form id="form1" runat="server">
<div id="divDemo" runat="server">您还没有申请统计系统授权！<a href="/Rest/System/Info.aspx">查看授权信息</a></div>
<div id="divContent" runat="server">
<h3>会员要求送餐时间分析</h3>
<p>地区：<asp:DropDownList ID="ddlProvince" runat="server" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlCity" runat="server" OnSelectedIndexChanged="ddlCity_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">城市</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="ddlRegion" runat="server" OnSelectedIndexChanged="ddlRegion_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">地区</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="ddlZone" runat="server"><asp:ListItem Value="0">片区</asp:ListItem></asp:DropDownList></p>
<p>送餐日期：<asp:TextBox ID="tbStartDate" runat="server" /> 至 <asp:TextBox ID="tbEndDate" runat="server" />（yyyy-MM-dd）
订单状态：<select id="ddlState" runat="server"><option value="-3">全部</option><option value="0">未处理</option><option value="1" selected="selected">已完成</option><option value="-1">已作废</option><option value="-2">虚假</option></select>
<asp:Button ID="BTStatis" runat="server" OnClick="BTStatis_Click" Text="统计" />
<asp:Button ID="Button2" runat="server" OnClick="Button2_Click" Text="导出Excel" /></p>
<p>订单总笔数：<asp:Label ID="Mess" runat="server" />　订单总金额：<asp:Label ID="MMess" runat="server" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" AllowSorting="true" OnSorting="GridView1_Sorting" OnPreRender="GridView1_PreRender">
<Columns>
<asp:TemplateField HeaderText="序号"><ItemTemplate><%# Container.DataItemIndex + 1 %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="datestr" HeaderText="要求送餐时段" />
<asp:BoundField DataField="OrderCount" HeaderText="订单笔数" SortExpression="OrderCount" />
<asp:BoundField DataField="OrderMoney" HeaderText="订单金额（元）" SortExpression="OrderMoney" />
<asp:TemplateField HeaderText="平均每笔（元）" />
<asp:TemplateField HeaderText="金额占比" />
</Columns>
</asp:GridView>
</div>
</form>
</body>
</html>
