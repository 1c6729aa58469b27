<%@ Page Language="C#" Inherits="sydania.Web.SuiteMenu.ManageMain.SuiteMenuConfigAdd" ValidateRequest="false" %>
<%@ Register Src="~/Controls/SuiteMenu/ManageMain/SuiteMenuConfigAdd.ascx" TagPrefix="uc" TagName="SuiteMenuConfigAdd" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>套餐配置</title></head>
<body>
<form id="form1" runat="server">
<uc:SuiteMenuConfigAdd ID="SuiteMenuConfigAdd1" runat="server" />
</form>
</body>
</html>
