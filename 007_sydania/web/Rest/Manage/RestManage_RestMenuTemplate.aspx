<%@ Page Language="C#" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestManage_RestMenuTemplate.ascx" TagPrefix="uc" TagName="RestManage_RestMenuTemplate" %>
<uc:RestManage_RestMenuTemplate ID="RestManage_RestMenuTemplate1" runat="server" />
