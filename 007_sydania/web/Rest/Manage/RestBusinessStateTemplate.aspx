<%@ Page Language="C#" Inherits="Rest_Manage_RestBusinessStateTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestBusinessStateTemplate.ascx" TagPrefix="uc" TagName="RestBusinessStateTemplate" %>
<uc:RestBusinessStateTemplate ID="RestBusinessStateTemplate1" runat="server" />
