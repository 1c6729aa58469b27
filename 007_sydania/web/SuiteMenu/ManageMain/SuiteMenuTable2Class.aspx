<%@ Page Language="C#" Inherits="sydania.Web.SuiteMenu.ManageMain.SuiteMenuTable2Class" ValidateRequest="false" %>
<%@ Register Src="~/Controls/SuiteMenu/ManageMain/SuiteMenuTable2Class.ascx" TagPrefix="uc" TagName="SuiteMenuTable2Class" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>饭菜归类</title></head>
<body>
<form id="form1" runat="server">
<uc:SuiteMenuTable2Class ID="SuiteMenuTable2Class1" runat="server" />
</form>
</body>
</html>
