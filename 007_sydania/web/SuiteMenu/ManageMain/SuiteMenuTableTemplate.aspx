<%@ Page Language="C#" Inherits="sydania.Web.SuiteMenu.ManageMain.SuiteMenuTableTemplate" ValidateRequest="false" %>
<%@ Register Src="~/Controls/SuiteMenu/ManageMain/SuiteMenuTableTemplate.ascx" TagPrefix="uc" TagName="SuiteMenuTableTemplate" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<uc:SuiteMenuTableTemplate ID="SuiteMenuTableTemplate1" runat="server" />
</form>
</body>
</html>
