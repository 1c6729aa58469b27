<%@ Page Language="C#" Inherits="Rest_Gift_IntegralUserExchange" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>礼品兑换订单</title></head>
<body>
<form id="form1" runat="server">
<div id="divDemo" runat="server">您还没有申请积分商城授权！<a href="/Rest/System/Info.aspx">查看授权信息</a></div>
<div id="divContent" runat="server">
<h3>礼品兑换订单</h3>
<p>待处理的兑换订单：<span id="spNewCount"></span> 张　<a href="/Rest/Gift/GiftList.aspx">礼品列表</a></p>
<p>兑换编号：<asp:TextBox ID="tbNum" runat="server" Columns="6" /> 会员Email：<asp:TextBox ID="tbEmail" runat="server" />
收件人电话：<asp:TextBox ID="tbPhone" runat="server" Columns="12" /> 收件人：<asp:TextBox ID="tbName" runat="server" Columns="8" />
状态：<asp:DropDownList ID="giftstate" runat="server"><asp:ListItem Value="3">全部</asp:ListItem><asp:ListItem Value="0">待处理</asp:ListItem><asp:ListItem Value="1">准备中</asp:ListItem><asp:ListItem Value="2">已完成</asp:ListItem><asp:ListItem Value="-1">已作废</asp:ListItem></asp:DropDownList>
<asp:Button ID="Button1" runat="server" OnClick="Button1_Click" Text="查询" /></p>
<input type="hidden" id="hidRemark" runat="server" />
<asp:DataList ID="DataList1" runat="server" DataKeyField="ID" OnItemCommand="DataList1_ItemCommand" OnPreRender="DataList1_PreRender">
<HeaderTemplate>兑换编号 | 礼品 × 数量 | 积分 | 收件人 | 会员 | 兑换时间 | 状态 | 备注 | 操作</HeaderTemplate>
<ItemTemplate><%# Eval("ID") %> | <%# Eval("GiftName") %> × <%# Eval("AmountS") %> | <%# Eval("TotalExpend") %>分 |
<%# Eval("TrueName") %> <%# Eval("Phone") %> <%# Eval("Address") %> <%# Eval("PostCode") %> | <%# Eval("Email") %> | <%# Eval("PostTime") %> |
<asp:Label ID="tcL" runat="server" Text='<%# Eval("State") %>' /><asp:Label ID="ttcL" runat="server" Text='<%# Eval("UserID") %>' Visible="false" /> | <%# Eval("Remark") %> |
<asp:LinkButton ID="BTCN1" runat="server" CommandName="CN1" Text="作废" /> <asp:LinkButton ID="BTCN2" runat="server" CommandName="CN2" Text="处理" /> <asp:LinkButton ID="BTCN3" runat="server" CommandName="CN3" Text="完成" /></ItemTemplate>
</asp:DataList>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" OnChangePageClick="MyPageControl1_OnChangePageClick" />
</div>
</form>
<script type="text/javascript">
function deleteInfo() {
    if (!confirm("确认作废这条兑换礼品的记录吗？作废后积分退还给会员。")) return false;
    var remark = prompt("作废原因：", "");
    if (remark == null) return false;
    document.getElementById("<%= hidRemark.ClientID %>").value = remark;
    return true;
}
var spNewCount = document.getElementById("spNewCount");
if (spNewCount) { var r = Rest_Gift_IntegralUserExchange.GetNewOrderCount(0); spNewCount.innerHTML = r.error ? "" : r.value; }
</script>
</body>
</html>
