<%@ Page Language="C#" Inherits="User_Default" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员中心</title></head>
<body>
<form id="form1" runat="server">
<h2>会员中心</h2>
<p><img id="imgHeadPhoto" src="" alt="头像" width="100" height="100" style="display:none" /></p>
<table>
<tr><td>昵称：</td><td><asp:Label ID="lblName" runat="server" /></td></tr>
<tr><td>性别：</td><td><asp:Label ID="tbSex" runat="server" /></td></tr>
<tr><td>电子邮箱：</td><td><asp:Label ID="lblEmail" runat="server" /></td></tr>
</table>
<h3>我的订单</h3>
<table>
<tr><td>共计：</td><td><span id="lblGJ" runat="server"></span></td></tr>
<tr><td>待处理：</td><td><span id="lblDCL" runat="server"></span></td></tr>
<tr><td>预订：</td><td><span id="lblYD" runat="server"></span></td></tr>
<tr><td>已完成：</td><td><span id="lblWC" runat="server"></span></td></tr>
<tr><td>已作废：</td><td><span id="lblZF" runat="server"></span></td></tr>
<tr><td>虚假：</td><td><span id="lblXJ" runat="server"></span></td></tr>
</table>
<h3>我的积分</h3>
<table>
<tr><td>累计积分：</td><td><span id="lblTotalIntegral" runat="server"></span></td></tr>
<tr><td>已用积分：</td><td><span id="lblUsedIntegral" runat="server"></span></td></tr>
<tr><td>可用积分：</td><td><span id="lblExpendIntegral" runat="server"></span></td></tr>
</table>
<p>
<a href="/Private/MyOrder.aspx">我的订单</a> |
<a href="/User/UserIntegral.aspx">积分明细</a> |
<a href="/User/ModifyBasicInfo.aspx">修改资料和头像</a> |
<a href="/User/UserModifyPassword.aspx">修改密码</a> |
<a href="/User/Member/MemberQuestion.aspx">密码提示问题</a> |
<a href="/User/UserModifyBasicInfo.aspx">签名和交友目标</a> |
<a href="/User/UserAddressList.aspx">送餐地址</a> |
<a href="/Member/Logout.aspx">退出登录</a>
</p>
<script type="text/javascript">
User_Default.GetCurrentHeadPhotoId(function (r) {
    var id = r.value ? r.value.split(",")[0] : "0";
    var img = document.getElementById("imgHeadPhoto");
    img.src = "/getImage_" + id + "_100_100_0_0_0_1.shtml";
    img.style.display = "";
});
</script>
</form>
</body>
</html>
