<%@ Page Language="C#" Inherits="sydania.Web.SuiteMenu.ManageMain.SuiteMenuElementManage" ValidateRequest="false" %>
<%@ Register Src="~/Controls/SuiteMenu/ManageMain/suitemenuelementmanage.ascx" TagPrefix="uc" TagName="SuiteMenuElementManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>配品管理</title></head>
<body>
<form id="form1" runat="server">
<uc:SuiteMenuElementManage ID="SuiteMenuElementManage1" runat="server" />
</form>
</body>
</html>
