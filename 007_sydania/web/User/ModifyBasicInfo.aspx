<%@ Page Language="C#" Inherits="User_ModifyBasicInfo" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改个人资料</title></head>
<body>
<form id="form1" runat="server">
<h2>修改个人资料</h2>
<p><asp:LinkButton ID="lbt2" runat="server" OnClick="lbt2_Click" Text="基本资料" /> |
<asp:LinkButton ID="lbt3" runat="server" OnClick="lbt3_Click" Text="密码与安全" /> |
<asp:LinkButton ID="lbt4" runat="server" OnClick="lbt4_Click" Text="头像" /> |
<a href="/User/Default.aspx">返回会员中心</a></p>
<div id="divInfo1" runat="server">
<table>
<tr><td>昵称：</td><td><asp:Label ID="lblName" runat="server" /></td></tr>
<tr><td>电子邮箱：</td><td><asp:Label ID="lblEmail" runat="server" /></td></tr>
<tr><td>性别：</td><td><asp:RadioButton ID="rdoSex0" runat="server" GroupName="sex" Text="男" /> <asp:RadioButton ID="rdoSex1" runat="server" GroupName="sex" Text="女" /></td></tr>
<tr><td><asp:Label runat="server" AssociatedControlID="tbUserName" Text="真实姓名：" /></td><td><asp:TextBox ID="tbUserName" runat="server" MaxLength="20" /></td></tr>
<tr><td><asp:Label runat="server" AssociatedControlID="tbTel" Text="手机号码：" /></td><td><asp:TextBox ID="tbTel" runat="server" MaxLength="20" /></td></tr>
<tr><td><asp:Label runat="server" AssociatedControlID="tbPhone" Text="联系电话：" /></td><td><asp:TextBox ID="tbPhone" runat="server" MaxLength="30" /></td></tr>
<tr><td><asp:Label runat="server" AssociatedControlID="tbMSN" Text="MSN：" /></td><td><asp:TextBox ID="tbMSN" runat="server" MaxLength="50" /></td></tr>
<tr><td><asp:Label runat="server" AssociatedControlID="tbQQ" Text="QQ：" /></td><td><asp:TextBox ID="tbQQ" runat="server" MaxLength="20" /></td></tr>
</table>
<p><input type="button" value="保存资料" onclick="saveBasicInfo()" /> <span id="msgBasicInfo"></span></p>
</div>
<div id="divInfo2" runat="server">
<p><a href="/User/UserModifyPassword.aspx">修改密码</a></p>
<p><a href="/User/Member/MemberQuestion.aspx">修改密码提示问题</a></p>
<p><a href="/User/UserModifyBasicInfo.aspx">修改个人签名和交友目标</a></p>
</div>
<div id="divInfo3" runat="server">
<p>当前头像：<img id="imgPhoto1" src="" alt="大" width="100" height="100" /> <img id="imgPhoto2" src="" alt="中" width="40" height="40" /> <img id="imgPhoto3" src="" alt="小" width="20" height="20" /></p>
<p><asp:Label runat="server" AssociatedControlID="InputFile1" Text="选择图片（jpg、gif、png，不超过100KB）：" /><Upload:InputFile ID="InputFile1" runat="server" />
<asp:Button ID="btnUpload" runat="server" OnClick="btnUpload_Click" Text="上传头像" /></p>
</div>
<input type="hidden" id="hidType" runat="server" />
<script type="text/javascript">
function saveBasicInfo() {
    function v(id) { return document.getElementById(id).value; }
    var sex = document.getElementById("rdoSex1").checked ? 1 : 0;
    User_ModifyBasicInfo.SaveForm(sex, v("tbUserName"), v("tbTel"), v("tbPhone"), v("tbMSN"), v("tbQQ"), function (r) {
        document.getElementById("msgBasicInfo").innerHTML = r.value == "0" ? "资料已保存。" : (r.value || r.error.Message);
    });
}
function getCurrentPhoto(ids) {
    var a = ids.split(",");
    for (var i = 0; i < 3; i++)
        document.getElementById("imgPhoto" + (i + 1)).src = "/getImage_" + (a[i] || "0") + "_" + [100, 40, 20][i] + "_" + [100, 40, 20][i] + "_0_0_0_1.shtml";
}
User_ModifyBasicInfo.GetCurrentHeadPhotoId(function (r) { getCurrentPhoto(r.value || "0,0,0"); });
</script>
</form>
</body>
</html>
