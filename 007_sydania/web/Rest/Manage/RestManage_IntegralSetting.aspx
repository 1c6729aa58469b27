<%@ Page Language="C#" Inherits="Rest_Manage_RestManage_IntegralSetting" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>积分规则设置</title></head>
<body>
<form id="form1" runat="server">
<h3>积分规则设置</h3>
<p>会员注册奖励积分：<asp:Label ID="lblLoginIntegral" runat="server" /><asp:TextBox ID="txtLoginIntegral" runat="server" Visible="false" /> 分
<asp:LinkButton ID="LinkButton1" runat="server" OnClick="LinkButton1_Click" Text="修改" />
<asp:Button ID="btnLoginIntegralSave" runat="server" OnClick="btnUpdate_Click" Text="保存" Visible="false" />
<asp:Button ID="btnLoginIntegralCancle" runat="server" OnClick="btnLoginIntegralCancle_Click" Text="取消" Visible="false" /></p>
<p>订餐奖励积分：<asp:Label ID="lblSuitIntegral" runat="server" /><asp:TextBox ID="txtSuitIntegral" runat="server" Visible="false" />
<asp:LinkButton ID="LinkButton2" runat="server" OnClick="LinkButton2_Click" Text="修改" />
<asp:Button ID="btnSuitIntegralSave" runat="server" OnClick="btnSuitIntegralSave_Click" Text="保存" Visible="false" />
<asp:Button ID="btnSuitIntegralCancle" runat="server" OnClick="btnSuitIntegralCancle_Click" Text="取消" Visible="false" /></p>
<p>虚假订单扣除积分：<asp:Label ID="lblOrderFalse" runat="server" /><asp:TextBox ID="txtOrderFalse" runat="server" Visible="false" /> 分
<asp:LinkButton ID="LinkButton3" runat="server" OnClick="LinkButton3_Click" Text="修改" />
<asp:Button ID="btnOrderFalseSave" runat="server" OnClick="btnOrderFalseSave_Click" Text="保存" Visible="false" />
<asp:Button ID="btnOrderFalseCancle" runat="server" OnClick="btnOrderFalseCancle_Click" Text="取消" Visible="false" /></p>
<h4>积分活动 <a href="javascript:ShowActivity(0)">添加活动</a></h4>
<asp:Repeater ID="Repeater1" runat="server">
<HeaderTemplate><table border="1"><tr><th>活动名称</th><th>开始日期</th><th>结束日期</th><th>赠送积分</th><th>添加时间</th><th>操作</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Server.HtmlEncode(Eval("name").ToString()) %></td><td><%# Eval("startTime", "{0:yyyy-MM-dd}") %></td><td><%# Eval("endTime", "{0:yyyy-MM-dd}") %></td>
<td><%# getIntegral(Convert.ToDouble(Eval("rate")).ToString(), Convert.ToDouble(Eval("integral")).ToString()) %></td><td><%# Eval("postTime", "{0:yyyy-MM-dd}") %></td>
<td><a href="javascript:ShowActivity(<%# Eval("id") %>)">修改</a> <a href="javascript:DeleteActivity(<%# Eval("id") %>)">删除</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" OnChangePageClick="PageControl_Click" />
<asp:Label ID="lblID" runat="server" Visible="false" />
</form>
<div id="divActivity" style="display:none"><iframe id="frmActivity" width="500" height="300"></iframe></div>
<script type="text/javascript">
function ShowActivity(id) {
    document.getElementById("frmActivity").src = "/Rest/Manage/IntegralProportionalActivity.aspx?ID=" + id;
    document.getElementById("divActivity").style.display = "";
}
function tb_remove() { document.getElementById("divActivity").style.display = "none"; }
function DeleteActivity(id) {
    if (!confirm("确定删除这个积分活动吗？")) return;
    var r = Rest_Manage_RestManage_IntegralSetting.delete1(id);
    if (r.value == "1") location.href = location.href;
    else alert("删除失败！");
}
</script>
</body>
</html>
