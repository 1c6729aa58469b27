<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.RestBulletinList2" %>
<input type="hidden" id="hidRestID" runat="server" />
<input type="hidden" id="hidLimit" runat="server" value="5" />
<input type="hidden" id="hidNewDays" runat="server" value="7" />
<input type="hidden" id="hidTitleLimit" runat="server" value="20" />
<h3>店铺公告</h3>
<ul id="ulRestBulletin" runat="server"></ul>
<a id="hLnkMore" runat="server" href="/Shop/{0}/BulletinClass/0/1.shtml" visible="false">更多公告</a>
<script type="text/javascript">
function bulletinListByClassID(restId, classId) { location.href = "/Shop/" + restId + "/BulletinClass/" + classId + "/1.shtml"; }
</script>
