<%@ Page Language="C#" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestManage_CommentsTemplate.ascx" TagPrefix="uc" TagName="RestManage_CommentsTemplate" %>
<uc:RestManage_CommentsTemplate ID="RestManage_CommentsTemplate1" runat="server" />
