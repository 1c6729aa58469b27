<%@ Page Language="C#" Inherits="sydania.Web.SuiteMenu.ManageMain.SuiteMenuTableAdd" ValidateRequest="false" ClientTarget="uplevel" %>
<%@ Register Src="~/Controls/SuiteMenu/ManageMain/SuiteMenuTableAdd.ascx" TagPrefix="uc" TagName="SuiteMenuTableAdd" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>添加/修改饭菜</title></head>
<body>
<form id="form1" runat="server">
<uc:SuiteMenuTableAdd ID="SuiteMenuTableAdd1" runat="server" />
</form>
</body>
</html>
