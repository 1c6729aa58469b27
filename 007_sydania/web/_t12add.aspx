<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.RestAdd2" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestAdd1.ascx" TagPrefix="uc" TagName="RestAdd1" %>
<!DOCTYPE html>
<html><head runat="server"><meta charset="utf-8" /><title>t</title></head>
<body><form id="form1" runat="server"><uc:RestAdd1 ID="RestAdd1_1" runat="server" /></form></body></html>
