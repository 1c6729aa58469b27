<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuTableAdd" %>
<h3><asp:Label ID="lblRestName" runat="server" /> 饭菜（类别：<asp:Label ID="lblSMClassName" runat="server" />）</h3>
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:HiddenField ID="hidMenuTableID" runat="server" />
<asp:HiddenField ID="hidSMClassID" runat="server" />
<asp:HiddenField ID="hidPhotoID" runat="server" Value="0" />
<p>供应日：<input type="checkbox" id="chkAll" onclick="SelAll(this.checked)" /><label for="chkAll">全选</label>
<asp:CheckBoxList ID="chkLstDeliverDay" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></p>
<p><label for="<%= tbName.ClientID %>">饭菜名称：</label><asp:TextBox ID="tbName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbName" ErrorMessage="请填写饭菜名称" Text="*" />
<asp:CustomValidator ID="CustomValidator2" runat="server" ControlToValidate="tbName" ClientValidationFunction="CheckName" ErrorMessage="这个饭菜名称已经存在" Text="*" /></p>
<p><label for="<%= tbMainNote.ClientID %>">主料：</label><asp:TextBox ID="tbMainNote" runat="server" />
<label for="<%= tbCalorie.ClientID %>">热量：</label><asp:TextBox ID="tbCalorie" runat="server" />
<label for="<%= tbPabulum.ClientID %>">营养：</label><asp:TextBox ID="tbPabulum" runat="server" />
<label for="<%= tbTaste.ClientID %>">口味：</label><asp:TextBox ID="tbTaste" runat="server" /></p>
<p><label for="<%= uploadFile.ClientID %>">图片：</label><Upload:InputFile ID="uploadFile" runat="server" onchange="viewFU()" />
<asp:Label ID="lblUploadImgMsg" runat="server" Text="（允许的图片类型：{0}）" /></p>
<p><asp:HyperLink ID="hlPhoto" runat="server" Target="_blank"><asp:Image ID="img" runat="server" ImageUrl="/getImage_{0}_100_100_0_0_2.aspx" AlternateText="饭菜图片" /></asp:HyperLink></p>
<p><asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" Text="保存饭菜" /></p>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<Upload:ProgressBar ID="ProgressBar1" runat="server" />
<script type="text/javascript">
function byId(id) { return document.getElementById(id); }
function days() { return byId("<%= chkLstDeliverDay.ClientID %>").getElementsByTagName("input"); }
function SelAll(v) { var d = days(); for (var i = 0; i < d.length; i++) d[i].checked = v; }
function checkSelAll() { var d = days(), all = true; for (var i = 0; i < d.length; i++) all = all && d[i].checked; byId("chkAll").checked = all; }
function CheckName(src, args) {
    var r = SuiteMenuTableAdd.isTableNameExist(parseInt(byId("<%= hidRestID.ClientID %>").value, 10), parseInt(byId("<%= hidMenuTableID.ClientID %>").value, 10), args.Value);
    args.IsValid = !(r.value > 0);
}
function viewFU() { byId("<%= hidPhotoID.ClientID %>").value = "0"; }
if (byId("<%= hidMenuTableID.ClientID %>").value != "0") byId("<%= hidPhotoID.ClientID %>").value = /getImage_(\d+)_/.exec(byId("<%= img.ClientID %>").src)[1];
function DrawImage(img, w, h) {
    if (img.width > w || img.height > h) { var k = Math.min(w / img.width, h / img.height); img.width = img.width * k; }
}
checkSelAll();
</script>
