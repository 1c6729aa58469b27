<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestMenuAdd" %>
<h3><asp:Label ID="lblRestName" runat="server" /> 添加/修改菜品</h3>
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:HiddenField ID="hidMenuTableID" runat="server" />
<asp:HiddenField ID="hidPhotoID" runat="server" Value="0" />
<fieldset><legend>菜品分类</legend>
<div id="divClassList"></div>
<input type="hidden" id="hidClassID" value="0" />
<p><label for="txtClassName">分类名称：</label><input type="text" id="txtClassName" />
<label for="txtClassNote">说明：</label><input type="text" id="txtClassNote" /></p>
<p>外卖：<asp:RadioButton ID="rdbIsDeliver1" runat="server" GroupName="isDeliver" Text="外卖菜单" Checked="true" /><asp:RadioButton ID="rdbIsDeliver0" runat="server" GroupName="isDeliver" Text="非外卖菜单" />
<asp:Label ID="lblJoinOur" runat="server" Text="（加入合作店后才能设外卖菜单）" />
预订：<asp:RadioButton ID="rdbIsReserve1" runat="server" GroupName="isReserve" Text="可以提前预订" /><asp:RadioButton ID="rdbIsReserve0" runat="server" GroupName="isReserve" Text="不可提前预订" Checked="true" /></p>
<p><input type="button" value="保存分类" onclick="SaveClass()" /> <input type="button" value="新分类" onclick="EditClass(0)" /> <span id="spClassMsg"></span></p>
</fieldset>
<fieldset><legend>菜品</legend>
<p><label for="<%= ddlMenuClass.ClientID %>">分类：</label><asp:DropDownList ID="ddlMenuClass" runat="server" /><asp:TextBox ID="tbMenuClass" runat="server" style="display:none" /></p>
<p>送餐日（外卖分类）：<asp:CheckBoxList ID="chkLstDeliverDay" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /></p>
<p><label for="<%= tbName.ClientID %>">菜名：</label><asp:TextBox ID="tbName" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbName" ErrorMessage="请输入菜名" Text="*" />
<asp:CustomValidator ID="CustomValidator2" runat="server" ControlToValidate="tbName" ErrorMessage="菜名不能超过50个字" ClientValidationFunction="CheckName" Text="*" /></p>
<p><label for="<%= tbPrice.ClientID %>">价格：</label><asp:TextBox ID="tbPrice" runat="server" Columns="6" /> 元
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tbPrice" ErrorMessage="请输入价格" Text="*" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="tbPrice" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="价格只能是数字，最多两位小数" Text="*" /></p>
<p><label for="<%= tbAmount.ClientID %>">每日份数：</label><asp:TextBox ID="tbAmount" runat="server" Columns="6" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tbAmount" ErrorMessage="请输入每日份数" Text="*" />
<asp:RangeValidator ID="RangeValidator1" runat="server" ControlToValidate="tbAmount" Type="Integer" MinimumValue="0" MaximumValue="99999" ErrorMessage="每日份数只能是0到99999的整数" Text="*" /></p>
<p><label for="<%= tbMainNote.ClientID %>">主料：</label><asp:TextBox ID="tbMainNote" runat="server" />
<label for="<%= tbCalorie.ClientID %>">热量：</label><asp:TextBox ID="tbCalorie" runat="server" />
<label for="<%= tbPabulum.ClientID %>">营养：</label><asp:TextBox ID="tbPabulum" runat="server" />
<label for="<%= tbTaste.ClientID %>">口味：</label><asp:TextBox ID="tbTaste" runat="server" /></p>
<p><label for="<%= uploadFile.ClientID %>">图片：</label><Upload:InputFile ID="uploadFile" runat="server" onchange="viewFU()" />
<asp:CustomValidator ID="CustomValidator1" runat="server" ErrorMessage="图片类型不允许上传" ClientValidationFunction="CheckFile" Text="*" />
<asp:Label ID="lblUploadImgMsg" runat="server" Text="（允许的图片类型：{0}）" /></p>
<p><asp:HyperLink ID="hlPhoto" runat="server" Target="_blank"><asp:Image ID="img" runat="server" ImageUrl="/getImage_{0}_100_100_0_0_2.aspx" AlternateText="菜品图片" /></asp:HyperLink></p>
<p>介绍：</p>
<FCKeditorV2:FCKeditor ID="FCKNote" runat="server" Rows="5" Columns="60" />
<p><asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" Text="保存菜品" /></p>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" />
<Upload:ProgressBar ID="ProgressBar1" runat="server" />
</fieldset>
<script type="text/javascript">
function byId(id) { return document.getElementById(id); }
function restID() { return parseInt(byId("<%= hidRestID.ClientID %>").value, 10); }
function ddlMenuClassChanged() { byId("<%= tbMenuClass.ClientID %>").value = byId("<%= ddlMenuClass.ClientID %>").value; }
function CheckName(src, args) { args.IsValid = args.Value.length <= 50; }
function CheckFile(src, args) {
    var f = byId("<%= uploadFile.ClientID %>").value, exts = "|" + "<%= sydania.Utility.Global.GetApp("uploadImageFileExt") %>".toLowerCase() + "|";
    args.IsValid = f == "" || exts.indexOf("|" + f.substring(f.lastIndexOf(".") + 1).toLowerCase() + "|") >= 0;
}
function viewFU() { byId("<%= hidPhotoID.ClientID %>").value = "0"; }
if (byId("<%= hidMenuTableID.ClientID %>").value != "0") byId("<%= hidPhotoID.ClientID %>").value = /getImage_(\d+)_/.exec(byId("<%= img.ClientID %>").src)[1];
function DrawImage(img, w, h) {
    if (img.width > w || img.height > h) { var k = Math.min(w / img.width, h / img.height); img.width = img.width * k; }
}
function GetClassList() {
    var xhr = new XMLHttpRequest();
    xhr.open("GET", "/Rest/Manage/RestMenuClassListTemplate.aspx?restID=" + restID(), false);
    xhr.send(null);
    byId("divClassList").innerHTML = xhr.responseText;
}
function FillClass() {
    var r = RestMenuAdd.GetMenuClass(restID()), ddl = byId("<%= ddlMenuClass.ClientID %>"), v = ddl.value;
    ddl.options.length = 1;
    if (r.value) for (var i = 0; i < r.value.Rows.length; i++) ddl.options.add(new Option(r.value.Rows[i].name, r.value.Rows[i].id));
    ddl.value = v;
    if (ddl.selectedIndex < 0) ddl.selectedIndex = 0;
    ddlMenuClassChanged();
    if (parent != window && parent.RefreshClass) parent.RefreshClass(r.value);
}
function EditClass(id) {
    byId("hidClassID").value = id;
    var c = id > 0 ? RestMenuAdd.GetMenuClassInfo(id).value : null;
    byId("txtClassName").value = c ? c.Name : "";
    byId("txtClassNote").value = c ? c.Note : "";
    byId(c && c.IsDeliver == 0 ? "<%= rdbIsDeliver0.ClientID %>" : "<%= rdbIsDeliver1.ClientID %>").checked = true;
    byId(c && c.IsReserve == 1 ? "<%= rdbIsReserve1.ClientID %>" : "<%= rdbIsReserve0.ClientID %>").checked = true;
}
function SaveClass() {
    var r = RestMenuAdd.MenuClassAdd(restID(), parseInt(byId("hidClassID").value, 10), byId("txtClassName").value, byId("txtClassNote").value,
        byId("<%= rdbIsDeliver1.ClientID %>").checked ? 1 : 0, byId("<%= rdbIsReserve1.ClientID %>").checked ? 1 : 0);
    if (r.value == "0") { byId("spClassMsg").innerHTML = "分类已保存。"; EditClass(0); GetClassList(); FillClass(); }
    else byId("spClassMsg").innerHTML = r.error ? r.error.Message : r.value;
}
function ClassManage(id, o) {
    if (o == 1 && !confirm("确定删除这个分类吗？")) return;
    var r = RestMenuAdd.MenuClassManage(id, o);
    if (r.value == "1") { GetClassList(); FillClass(); }
    else byId("spClassMsg").innerHTML = r.error ? r.error.Message : r.value;
}
ddlMenuClassChanged();
GetClassList();
</script>
