<%@ Control Language="C#" Inherits="adminweb_Building_AreaUpPhoto" %>
<h2>上传楼宇图片</h2>
<p>楼宇/小区：<%= HttpUtility.HtmlEncode(AreaName) %>（<%= HttpUtility.HtmlEncode(RegionName) %>）</p>
<p><asp:Image ID="Image1" runat="server" AlternateText="楼宇图片" /></p>
<p><label for="<%= ClassPhoto.ClientID %>">选择图片：</label><Upload:InputFile ID="ClassPhoto" runat="server" />
<asp:Button ID="AddPhoto" runat="server" Text="上传" OnClick="AddPhoto_Click" /></p>
