<%@ Page Language="C#" Inherits="Rest_Gift_GiftList" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>礼品列表</title></head>
<body>
<form id="form1" runat="server">
<h3>礼品列表</h3>
<p>礼品总数：<span id="lbTotalCount" runat="server"></span>　已兑换：<span id="lbChangeCount" runat="server"></span>　剩余：<span id="lbLeaveCount" runat="server"></span>　兑换消耗积分：<span id="lbIntegral" runat="server"></span></p>
<p><a href="AddGift.aspx">添加礼品</a>　<a href="AddGiftClass.aspx">礼品类别</a>　<a href="/Rest/Gift/IntegralUserExchange.aspx">兑换订单</a></p>
<p><asp:LinkButton ID="lbtUp" runat="server" OnClick="lbtUp_Click" Text="已上架" CssClass="select" />　<asp:LinkButton ID="lbtDown" runat="server" OnClick="lbtDown_Click" Text="已下架" />　<asp:LinkButton ID="lbtSave" runat="server" OnClick="lbtSave_Click" Text="回收站" /></p>
<input type="hidden" id="hidType" runat="server" value="0" />
<p>类别：<asp:DropDownList ID="ddGiftClass" runat="server" OnSelectedIndexChanged="ddGiftClass_SelectedIndexChanged" AutoPostBack="true" />
礼品名称：<asp:TextBox ID="tbGiftName" runat="server" />
库存：<asp:TextBox ID="tbStock" runat="server" Columns="4" /> 到 <asp:TextBox ID="tbStock2" runat="server" Columns="4" />
<asp:Button ID="Button5" runat="server" OnClick="Button5_Click" Text="查询" /></p>
<asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" EmptyDataText="没有礼品。">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><input type="checkbox" name="chkGift" value="<%# Eval("id") %>" /></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="id" HeaderText="编号" />
<asp:BoundField DataField="name" HeaderText="礼品名称" />
<asp:TemplateField HeaderText="类别"><ItemTemplate><%# getClassName(Eval("classID").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:BoundField DataField="expendIntegral" HeaderText="需要积分" DataFormatString="{0:0}" />
<asp:BoundField DataField="stock" HeaderText="库存" />
<asp:BoundField DataField="ChangeCount" HeaderText="已兑换" />
<asp:TemplateField HeaderText="推荐"><ItemTemplate><%# getIsCommend(Eval("IsCommend").ToString()) %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="操作"><ItemTemplate><%# getLnk(Eval("id").ToString(), Eval("IsCommend").ToString()) %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<p><%= getAllControl() %></p>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" OnChangePageClick="myPageControl_OnChangePageClick" />
</form>
<script type="text/javascript">
function CheckedIds() {
    var ids = [], boxes = document.getElementsByName("chkGift");
    for (var i = 0; i < boxes.length; i++) if (boxes[i].checked) ids.push(boxes[i].value);
    if (ids.length == 0) alert("请先选择礼品！");
    return ids.join(",");
}
function Done(r) {
    if (r.error) alert(r.error.Message);
    else if (r.value == 1) document.getElementById("<%= Button5.ClientID %>").click();
    else alert("操作失败！");
}
function up(id, iscommend, all) {
    if (all == 1) { id = CheckedIds(); if (id == "") return; }
    Done(Rest_Gift_GiftList.up(String(id), iscommend));
}
function del(id, all) {
    if (all == 1) { id = CheckedIds(); if (id == "") return; }
    if (!confirm("确定删除选中的礼品吗？")) return;
    Done(Rest_Gift_GiftList.del(String(id)));
}
function rb(id, all) {
    if (all == 1) { id = CheckedIds(); if (id == "") return; }
    Done(Rest_Gift_GiftList.rb(String(id)));
}
function isShowIDs(isshow) {
    var id = CheckedIds(); if (id == "") return;
    Done(Rest_Gift_GiftList.isShowIDs(id, isshow));
}
function edi(id) { location.href = "EditGift.aspx?ID=" + id; }
</script>
</body>
</html>
