<%@ Page Language="C#" Inherits="adminweb_Building_AreaAppend" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>添加楼宇/小区</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<h2>添加楼宇/小区</h2>
<table>
<tr><td><label for="txtName">楼宇/小区名称：</label></td><td><asp:TextBox ID="txtName" runat="server" /></td></tr>
<tr><td>所在区域：</td><td><asp:DropDownList ID="ddlProvince" runat="server" OnSelectedIndexChanged="ddlProvince_SelectedIndexChanged" AutoPostBack="true" />
<asp:DropDownList ID="ddlCity" runat="server" OnSelectedIndexChanged="ddlCity_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">选择城市</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="ddlRegion" runat="server" OnSelectedIndexChanged="ddlRegion_SelectedIndexChanged" AutoPostBack="true"><asp:ListItem Value="0">选择城区</asp:ListItem></asp:DropDownList>
<asp:DropDownList ID="ddlZone" runat="server"><asp:ListItem Value="0">选择片区</asp:ListItem></asp:DropDownList></td></tr>
<tr><td><label for="txtAddresss">地址：</label></td><td><asp:TextBox ID="txtAddresss" runat="server" Columns="40" /></td></tr>
<tr><td><label for="txtLabel">标签：</label></td><td><asp:TextBox ID="txtLabel" runat="server" Columns="40" /></td></tr>
<tr><td>状态：</td><td><asp:RadioButton ID="rdOpen" runat="server" GroupName="state" Text="开放" /> <asp:RadioButton ID="rdClose" runat="server" GroupName="state" Text="关闭" Checked="true" /></td></tr>
<tr><td><label for="ClassPhoto">图片：</label></td><td><Upload:InputFile ID="ClassPhoto" runat="server" /></td></tr>
</table>
<p><asp:Button ID="btnSub" runat="server" Text="保存" OnClick="btnSub_Click" /> <asp:Button ID="btnCancle" runat="server" Text="重填" OnClick="btnCancle_Click" /></p>
</form>
</body>
</html>
