<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestUpdate1" %>
<%@ Register Src="~/Controls/Rest/Manage/RestManageGuide.ascx" TagPrefix="uc" TagName="RestManageGuide" %>
<uc:RestManageGuide ID="RestManageGuide1" runat="server" />
<h3>基本信息</h3>
<asp:HiddenField ID="hidRestID" runat="server" />
<table>
<tr><td><label for="<%= tbName.ClientID %>">餐馆名称：</label></td><td><asp:TextBox ID="tbName" runat="server" MaxLength="50" onblur="checkRestName()" /> <span id="spRestName"></span>
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tbName" Display="Dynamic" ErrorMessage="请填写餐馆名称！" Text="*" />
<asp:CustomValidator ID="CustomValidator2" runat="server" ControlToValidate="tbName" ClientValidationFunction="validateRestName" Display="Dynamic" ErrorMessage="这个片区已经有同名的餐馆了！" Text="*" /></td></tr>
<tr><td>所在地区：</td><td><asp:DropDownList ID="ddlProvince" runat="server" /> <asp:DropDownList ID="ddlCity" runat="server" /> <asp:DropDownList ID="ddlRegion" runat="server" /> <asp:DropDownList ID="ddlZone" runat="server" />
<span style="display:none"><asp:TextBox ID="tbProvinceValue" runat="server" /><asp:TextBox ID="tbCityValue" runat="server" /><asp:TextBox ID="tbRegionValue" runat="server" /><asp:TextBox ID="tbZoneValue" runat="server" /></span>
<asp:RequiredFieldValidator ID="RequiredFieldValidator9" runat="server" ControlToValidate="tbZoneValue" InitialValue="0" Display="Dynamic" ErrorMessage="请选择餐馆所在的片区！" Text="*" /></td></tr>
<tr><td><label for="<%= ddlClass.ClientID %>">餐馆类别：</label></td><td><asp:DropDownList ID="ddlClass" runat="server" /></td></tr>
<tr><td><label for="<%= tbAddress.ClientID %>">详细地址：</label></td><td><asp:TextBox ID="tbAddress" runat="server" MaxLength="100" Columns="40" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="tbAddress" Display="Dynamic" ErrorMessage="请填写详细地址！" Text="*" /></td></tr>
<tr><td><label for="<%= tbLinkman.ClientID %>">联系人：</label></td><td><asp:TextBox ID="tbLinkman" runat="server" MaxLength="25" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tbLinkman" Display="Dynamic" ErrorMessage="请填写联系人！" Text="*" /></td></tr>
<tr><td><label for="<%= tbPhone.ClientID %>">电话：</label></td><td><asp:TextBox ID="tbPhone" runat="server" MaxLength="50" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tbPhone" Display="Dynamic" ErrorMessage="请填写电话！" Text="*" /></td></tr>
<tr><td><label for="<%= tbMobile.ClientID %>">手机：</label></td><td><asp:TextBox ID="tbMobile" runat="server" MaxLength="25" /> <asp:CheckBox ID="chkColorMobile" runat="server" Text="彩信手机" /></td></tr>
<tr><td><label for="<%= tbFax.ClientID %>">传真：</label></td><td><asp:TextBox ID="tbFax" runat="server" MaxLength="25" /></td></tr>
<tr><td><label for="<%= tbExp.ClientID %>">人均消费（元）：</label></td><td><asp:TextBox ID="tbExp" runat="server" MaxLength="25" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="tbExp" Display="Dynamic" ErrorMessage="请填写人均消费！" Text="*" />
<asp:RangeValidator ID="RangeValidator3" runat="server" ControlToValidate="tbExp" Type="Integer" MinimumValue="1" MaximumValue="9999" Display="Dynamic" ErrorMessage="人均消费要填1到9999之间的整数！" Text="*" /></td></tr>
<tr><td>服务方式：</td><td><asp:CheckBoxList ID="cblFoodMode" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" /><span style="display:none"><asp:TextBox ID="tbFoodMode" runat="server" /></span>
<asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="tbFoodMode" ValidateEmptyText="true" ClientValidationFunction="validateFoodMode" Display="Dynamic" ErrorMessage="请至少选择一种服务方式！" Text="*" /></td></tr>
<tr><td><label for="<%= ddlDeliverClass.ClientID %>">是否送餐：</label></td><td><asp:DropDownList ID="ddlDeliverClass" runat="server"><asp:ListItem Value="1" Text="提供送餐服务" /><asp:ListItem Value="0" Text="不送餐" /></asp:DropDownList></td></tr>
<tr><td>连锁店：</td><td><asp:RadioButton ID="rdbIsChainRelation0" runat="server" GroupName="chainRelation" Text="不是连锁店" Checked="true" /> <asp:RadioButton ID="rdbIsChainRelation1" runat="server" GroupName="chainRelation" Text="是我的连锁店的分店" />
<span id="spChainRelation" style="display:none">总店：<asp:DropDownList ID="ddlChainRelation" runat="server" /></span><span style="display:none"><asp:TextBox ID="tbChainRelation" runat="server" Text="0" /></span></td></tr>
<tr><td><label for="<%= uploadLogoFile.ClientID %>">餐馆标志：</label></td><td><Upload:InputFile ID="uploadLogoFile" runat="server" onchange="viewFU()" /> <Upload:ProgressBar ID="ProgressBar1" runat="server" /> <asp:Label ID="lblUploadImgMsg" runat="server" Text="允许的图片类型：{0}" /><br /><asp:Image ID="imgLogo" runat="server" ImageUrl="/getImage_{0}_100_100_0_0_3.aspx" AlternateText="餐馆标志" /></td></tr>
<tr><td><label for="<%= tbLabelString.ClientID %>">标签：</label></td><td><asp:TextBox ID="tbLabelString" runat="server" MaxLength="200" Columns="40" />（多个标签用空格分开）</td></tr>
<tr><td>餐馆介绍：</td><td><FCKeditorV2:FCKeditor ID="FCKNote" runat="server" /></td></tr>
<tr><td><label for="<%= tbAgree.ClientID %>">合作意向：</label></td><td><asp:TextBox ID="tbAgree" runat="server" MaxLength="25" /></td></tr>
<tr><td><label for="<%= tbRestMapInfo.ClientID %>">地图位置：</label></td><td><asp:TextBox ID="tbRestMapInfo" runat="server" />（格式：城市|X|Y）</td></tr>
</table>
<p><asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" Text="保存" OnClientClick="cblFoodModeClick(); ChainRelationChanged();" /></p>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" />
<script type="text/javascript">
function byId(id) { return document.getElementById(id); }
function fillSelect(sel, r, first) {
    sel.options.length = 0;
    sel.options.add(new Option(first, "0"));
    if (r && r.value) for (var i = 0; i < r.value.Rows.length; i++) sel.options.add(new Option(r.value.Rows[i].name, r.value.Rows[i].id));
}
function provinceChanged(o) {
    byId("<%= tbProvinceValue.ClientID %>").value = o.value;
    fillSelect(byId("<%= ddlCity.ClientID %>"), o.value > 0 ? Address.GetCity(parseInt(o.value)) : null, "城市");
    cityChanged(byId("<%= ddlCity.ClientID %>"));
}
function cityChanged(o) {
    byId("<%= tbCityValue.ClientID %>").value = o.value;
    fillSelect(byId("<%= ddlRegion.ClientID %>"), o.value > 0 ? Address.GetRegion(parseInt(o.value)) : null, "地区");
    regionChanged(byId("<%= ddlRegion.ClientID %>"));
}
function regionChanged(o) {
    byId("<%= tbRegionValue.ClientID %>").value = o.value;
    fillSelect(byId("<%= ddlZone.ClientID %>"), o.value > 0 ? Address.GetZone(parseInt(o.value)) : null, "片区");
    zoneChanged(byId("<%= ddlZone.ClientID %>"));
}
function zoneChanged(o) { byId("<%= tbZoneValue.ClientID %>").value = o.value; }
function cblFoodModeClick() {
    var s = "";
    for (var i = 0; i < foodModeArray.length; i++) {
        var c = byId("<%= cblFoodMode.ClientID %>_" + i);
        if (c && c.checked) s += foodModeArray[i] + "|";
    }
    byId("<%= tbFoodMode.ClientID %>").value = s;
}
function SetChainRelation(silent) {
    var on = byId("<%= rdbIsChainRelation1.ClientID %>").checked, sel = byId("<%= ddlChainRelation.ClientID %>");
    byId("spChainRelation").style.display = on ? "" : "none";
    if (on && sel.options.length == 1) {
        var r = Rest.GetMyRestTable();
        if (r.value) for (var i = 0; i < r.value.Rows.length; i++)
            if (r.value.Rows[i].Id != byId("<%= hidRestID.ClientID %>").value) sel.options.add(new Option(r.value.Rows[i].Name, r.value.Rows[i].Id));
        if (sel.options.length == 1 && !silent) alert("您还没有可以作为总店的餐馆！");
    }
    if (!on) { sel.selectedIndex = 0; }
    ChainRelationChanged();
}
function ChainRelationChanged() { byId("<%= tbChainRelation.ClientID %>").value = byId("<%= ddlChainRelation.ClientID %>").value; }
function viewFU() {
    var f = byId("<%= uploadLogoFile.ClientID %>");
    if (f.value != "" && Common.checkImgExt(f.value).value == 0) { alert(byId("<%= lblUploadImgMsg.ClientID %>").innerHTML); f.value = ""; return; }
    if (f.files && f.files[0]) byId("<%= imgLogo.ClientID %>").src = URL.createObjectURL(f.files[0]);
}
function DrawImage(img, w, h) {
    if (img.naturalWidth > w || img.naturalHeight > h) {
        var k = Math.min(w / img.naturalWidth, h / img.naturalHeight);
        img.width = img.naturalWidth * k; img.height = img.naturalHeight * k;
    }
}
function checkRestName() {
    var name = byId("<%= tbName.ClientID %>").value, zone = byId("<%= tbZoneValue.ClientID %>").value;
    if (name == "" || zone == "0") { byId("spRestName").innerHTML = ""; return; }
    var r = Rest.isRestNameExistAjax(parseInt(byId("<%= hidRestID.ClientID %>").value), parseInt(zone), name);
    var taken = r.value > 0;
    byId("spRestName").innerHTML = taken ? "这个片区已经有同名的餐馆了！" : "";
}
function validateRestName(src, args) { checkRestName(); args.IsValid = byId("spRestName").innerHTML == ""; }
function validateFoodMode(src, args) { cblFoodModeClick(); args.IsValid = byId("<%= tbFoodMode.ClientID %>").value != ""; }
if (byId("<%= rdbIsChainRelation1.ClientID %>").checked) SetChainRelation(true);
</script>
