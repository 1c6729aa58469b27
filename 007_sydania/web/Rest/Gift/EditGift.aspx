<%@ Page Language="C#" Inherits="Rest_Gift_EditGift" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改礼品</title></head>
<body>
<form id="form1" runat="server">
<h3>修改礼品（编号：<asp:Label ID="lblID" runat="server" />）</h3>
<p>礼品类别：<asp:DropDownList ID="giftclass" runat="server" /></p>
<p>礼品名称：<asp:TextBox ID="giftname" runat="server" MaxLength="100" /></p>
<p>需要积分：<asp:TextBox ID="giftexpend" runat="server" /> 分</p>
<p>需要金豆：<asp:TextBox ID="giftspread" runat="server" ReadOnly="true" /> 个</p>
<p>礼品价值：<asp:TextBox ID="giftworth" runat="server" /> 元</p>
<p>会员价格：<asp:TextBox ID="txtUserValue" runat="server" /> 元</p>
<p>库存数量：<asp:TextBox ID="giftnum" runat="server" /></p>
<p>排序号：<asp:TextBox ID="txtSort" runat="server" /></p>
<p>是否上架：<asp:RadioButton ID="rdIsShow" runat="server" GroupName="IsShow" Text="上架" /> <asp:RadioButton ID="RdIsHide" runat="server" GroupName="IsShow" Text="下架" /></p>
<p>礼品图片：<asp:Image ID="Image1" runat="server" AlternateText="" /><br />更换图片：<Upload:InputFile ID="InputFile1" runat="server" /></p>
<p>礼品说明：<FCKeditorV2:FCKeditor ID="FCKNote" runat="server" /></p>
<p><asp:Button ID="SubmitBT" runat="server" OnClick="SubmitBT_Click" Text="保存修改" /> <a href="GiftList.aspx">返回礼品列表</a></p>
</form>
</body>
</html>
