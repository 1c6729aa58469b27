<%@ Page Language="C#" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestManage_BulletinTemplate.ascx" TagPrefix="uc" TagName="RestManage_BulletinTemplate" %>
<uc:RestManage_BulletinTemplate ID="RestManage_BulletinTemplate1" runat="server" />
