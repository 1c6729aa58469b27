<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuTableTemplate" %>
<input type="hidden" id="hidIDStr" value="<%= IDStr %>" />
<asp:Repeater ID="rptRestMenu" runat="server"><ItemTemplate>
<fieldset><legend><%# Eval("row") %>. <%# HttpUtility.HtmlEncode(Eval("name").ToString()) %></legend>
<%# Convert.ToInt32(Eval("photoID")) > 0 ? "<img src='" + GetFilePath(Convert.ToInt32(Eval("photoID"))) + "' width='80' alt='' />" : "" %>
<%# HttpUtility.HtmlEncode(Eval("mainNote").ToString()) %>
<p><a href="javascript:SMTableEdit(<%# restID %>, <%# Eval("id") %>, <%# smClassID %>)">修改</a> <a href="javascript:TableManage(<%# Eval("id") %>, 3)">上移</a> <a href="javascript:TableManage(<%# Eval("id") %>, 2)">下移</a> <a href="javascript:TableManage(<%# Eval("id") %>, 1)">删除</a> <a href="javascript:SMConfigAdd(<%# Eval("id") %>)">添加配置</a></p>
<div id="divConfig<%# Eval("id") %>"></div>
</fieldset>
</ItemTemplate></asp:Repeater>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="false" JavascriptFunction="SMTableList" />
<%= MyPageControl1.TotalRecord == 0 ? "<p>这个类别还没有饭菜。</p>" : "" %>
