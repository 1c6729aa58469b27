<%@ Control Language="C#" Inherits="Template_Default_Controls_BulletinList" %>
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:HiddenField ID="hidLimit" runat="server" Value="10" />
<asp:HiddenField ID="hidTitleLimit" runat="server" Value="30" />
<asp:HiddenField ID="hidNewDays" runat="server" Value="7" />
<h3>本店公告</h3>
<div id="subclass" runat="server"><%= ClassStr %></div>
<ul id="ulRestBulletin" runat="server"></ul>
<asp:Label ID="lblMsg" runat="server" Visible="false" />
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" SelfURL="/Shop/{1}/BulletinClass/{2}/{0}.shtml" />
<script type="text/javascript">
function ch(classId) { location.href = "/Shop/<%= RestID %>/BulletinClass/" + classId + "/1.shtml"; }
</script>
