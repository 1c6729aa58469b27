<%@ Page Language="C#" Inherits="sydania.Web.SuiteMenu.ManageMain.SuiteMenuManage" ValidateRequest="false" %>
<%@ Register Src="~/Controls/SuiteMenu/ManageMain/SuiteMenuManage.ascx" TagPrefix="uc" TagName="SuiteMenuManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>套餐管理</title></head>
<body>
<form id="form1" runat="server">
<uc:SuiteMenuManage ID="SuiteMenuManage1" runat="server" />
</form>
</body>
</html>
