<%@ Page Language="C#" Inherits="Rest_System_Info" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>授权信息</title></head>
<body>
<form id="form1" runat="server">
<h2>授权信息</h2>
<table>
<tr><td>授权域名：</td><td><%= AllowDomainStr %></td></tr>
<tr><td>楼宇模块：</td><td><%= AreaStr %></td></tr>
<tr><td>打印模块：</td><td><%= PrintStr %></td></tr>
<tr><td>提示模块：</td><td><%= HintStr %></td></tr>
<tr><td>会员模块：</td><td><%= MemberStr %></td></tr>
<tr><td>积分商城：</td><td><%= IntegralShopStr %></td></tr>
<tr><td>店铺模板：</td><td><%= ShopTemplateStr %></td></tr>
<tr><td>电话点餐：</td><td><%= TelOrderStr %></td></tr>
<tr><td>统计分析：</td><td><%= StatisticsStr %></td></tr>
</table>
<p><a href="/Rest/System/Register.aspx">注册许可证</a></p>
<h2>网站备案信息</h2>
<p><label for="txtRecord">备案信息（显示在网站底部）：</label><br />
<asp:TextBox ID="txtRecord" runat="server" TextMode="MultiLine" Rows="3" Columns="60" /></p>
<p><asp:Button ID="Button1" runat="server" Text="保存备案信息" OnClick="Button1_Click" />
<asp:Button ID="Button2" runat="server" Text="读取备案信息" OnClick="Button2_Click" />
<asp:Label ID="lblMsg" runat="server" /></p>
</form>
</body>
</html>
