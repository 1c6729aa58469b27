<%@ Page Language="C#" Inherits="Rest_Manage_IntegralProportionalActivity" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>积分活动</title></head>
<body>
<form id="form1" runat="server">
<p>活动名称：<asp:TextBox ID="txtAcName" runat="server" MaxLength="100" /></p>
<p>开始日期：<asp:TextBox ID="txtStartTime" runat="server" /> 结束日期：<asp:TextBox ID="txtEndTime" runat="server" />（yyyy-MM-dd）</p>
<p>订餐金额赠送比例：<asp:TextBox ID="txtActivityRate" runat="server" Columns="5" /> %　或每单赠送积分：<asp:TextBox ID="txtActivityIntegral" runat="server" Columns="5" /> 分（两者只填一项）</p>
<p><asp:Button ID="btnActivityAdd" runat="server" OnClick="btnActivityAdd_Click" Text="添加" /> <input type="button" value="关闭" onclick="parent.tb_remove()" /></p>
</form>
</body>
</html>
