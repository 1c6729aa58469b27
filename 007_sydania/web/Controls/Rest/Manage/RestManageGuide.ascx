<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestManageGuide" %>
<div id="divGuide" runat="server">
<asp:HyperLink ID="hLnk1" runat="server" NavigateUrl="/Rest/Manage/RestUpdate1.aspx?restId={0}" Text="基本信息" /> |
<asp:HyperLink ID="hLnk2" runat="server" NavigateUrl="/Rest/Manage/RestUpdate2.aspx?restId={0}" Text="送餐和营业时间" /> |
<asp:HyperLink ID="hLnkDeliverArea" runat="server" NavigateUrl="/Rest/Manage/RestDeliveryAreaUpdate.aspx?restId={0}" Text="送达的楼宇" /> |
<asp:HyperLink ID="hLnk3" runat="server" NavigateUrl="/Rest/Manage/RestUpdate3.aspx?restId={0}" Text="其他信息" />
</div>
