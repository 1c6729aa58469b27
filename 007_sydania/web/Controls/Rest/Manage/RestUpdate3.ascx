<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestUpdate3" %>
<%@ Register Src="~/Controls/Rest/Manage/RestManageGuide.ascx" TagPrefix="uc" TagName="RestManageGuide" %>
<uc:RestManageGuide ID="RestManageGuide1" runat="server" />
<h3>其他信息 <asp:Label ID="lblRestName" runat="server" /></h3>
<span style="display:none"><asp:Label ID="lblID" runat="server" /></span>
<table>
<tr><td><label for="<%= tbEmail.ClientID %>">电子邮箱：</label></td><td><asp:TextBox ID="tbEmail" runat="server" MaxLength="50" />
<asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="tbEmail" ValidationExpression="\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*" Display="Dynamic" ErrorMessage="电子邮箱的格式不正确！" Text="*" /></td></tr>
<tr><td><label for="<%= tbQQMsn.ClientID %>">QQ/MSN：</label></td><td><asp:TextBox ID="tbQQMsn" runat="server" MaxLength="50" /></td></tr>
<tr><td><label for="<%= tbHttp.ClientID %>">网址：</label></td><td><asp:TextBox ID="tbHttp" runat="server" MaxLength="100" Columns="40" /></td></tr>
<tr><td><label for="<%= tbSettlement.ClientID %>">结算方式：</label></td><td><asp:TextBox ID="tbSettlement" runat="server" MaxLength="100" /></td></tr>
<tr><td>可否在订单上留言：</td><td><asp:RadioButton ID="rdbOrderNote1" runat="server" GroupName="orderNote" Text="可以" Checked="true" /> <asp:RadioButton ID="rdbOrderNote2" runat="server" GroupName="orderNote" Text="不可以" /></td></tr>
<tr><td><label for="<%= tbStallAmount.ClientID %>">餐位数：</label></td><td><asp:TextBox ID="tbStallAmount" runat="server" Columns="4" /></td></tr>
<tr><td><label for="<%= tbPAmount.ClientID %>">包间数：</label></td><td><asp:TextBox ID="tbPAmount" runat="server" Columns="4" /></td></tr>
<tr><td><label for="<%= tbBAmount.ClientID %>">停车位：</label></td><td><asp:TextBox ID="tbBAmount" runat="server" Columns="4" /></td></tr>
<tr><td><label for="<%= tbPolicy.ClientID %>">优惠政策：</label></td><td><asp:TextBox ID="tbPolicy" runat="server" TextMode="MultiLine" Rows="3" Columns="40" /></td></tr>
<tr><td><label for="<%= tbDiscount.ClientID %>">折扣：</label></td><td><asp:TextBox ID="tbDiscount" runat="server" Columns="4" />（如 0.9 表示九折）</td></tr>
<tr><td><label for="<%= tbTraffic.ClientID %>">交通：</label></td><td><asp:TextBox ID="tbTraffic" runat="server" MaxLength="200" Columns="40" /></td></tr>
</table>
<p><asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" Text="保存" /></p>
<asp:ValidationSummary ID="ValidationSummary1" runat="server" ShowMessageBox="true" />
