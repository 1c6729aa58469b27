<%@ Page Language="C#" Inherits="User_Gift_IntegralUserExchange" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>我的礼品兑换记录</title></head>
<body>
<form id="form1" runat="server">
<div id="divDemo" runat="server">您还没有申请会员系统或积分商城授权！</div>
<div id="divContent" runat="server">
<h3>我的礼品兑换记录</h3>
<p>待处理的兑换：<span id="spNewCount"></span> 张　<a href="/User/Gift/GiftList.aspx">返回积分商城</a></p>
<p>兑换编号：<asp:TextBox ID="tbNum" runat="server" Columns="6" /> <asp:TextBox ID="tbEmail" runat="server" Visible="false" />
收件人电话：<asp:TextBox ID="tbPhone" runat="server" Columns="12" /> 收件人：<asp:TextBox ID="tbName" runat="server" Columns="8" />
状态：<asp:DropDownList ID="giftstate" runat="server"><asp:ListItem Value="3">全部</asp:ListItem><asp:ListItem Value="0">待处理</asp:ListItem><asp:ListItem Value="1">准备中</asp:ListItem><asp:ListItem Value="2">已完成</asp:ListItem><asp:ListItem Value="-1">已作废</asp:ListItem></asp:DropDownList>
<asp:Button ID="Button1" runat="server" OnClick="Button1_Click" Text="查询" /></p>
<input type="hidden" id="hidRemark" runat="server" />
<asp:DataList ID="DataList1" runat="server" DataKeyField="ID" OnItemCommand="DataList1_ItemCommand" OnPreRender="DataList1_PreRender">
<HeaderTemplate>兑换编号 | 礼品 × 数量 | 积分 | 收件人 | 会员 | 兑换时间 | 状态 | 备注 | 操作</HeaderTemplate>
<ItemTemplate><%# Eval("ID") %> | <%# Eval("GiftName") %> × <%# Eval("AmountS") %> | <%# Eval("TotalExpend") %>分 |
<%# Eval("TrueName") %> <%# Eval("Phone") %> <%# Eval("Address") %> <%# Eval("PostCode") %> | <%# Eval("Email") %> | <%# Eval("PostTime") %> |
<asp:Label ID="tcL" runat="server" Text='<%# Eval("State") %>' /><asp:Label ID="ttcL" runat="server" Text='<%# Eval("UserID") %>' Visible="false" /> | <%# Eval("Remark") %> |
<asp:LinkButton ID="BTCN1" runat="server" CommandName="CN1" Text="作废" Visible="false" /> <asp:LinkButton ID="BTCN2" runat="server" CommandName="CN2" Text="处理" Visible="false" /> <asp:LinkButton ID="BTCN3" runat="server" CommandName="CN3" Text="完成" Visible="false" /></ItemTemplate>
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
if (spNewCount) { var r = User_Gift_IntegralUserExchange.GetNewOrderCount(0); spNewCount.innerHTML = r.error ? "" : r.value; }
</script>
</body>
</html>
