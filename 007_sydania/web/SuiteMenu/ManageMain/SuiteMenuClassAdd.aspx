<%@ Page Language="C#" Inherits="sydania.Web.SuiteMenu.ManageMain.SuiteMenuClassAdd" ValidateRequest="false" %>
<%@ Register Src="~/Controls/SuiteMenu/ManageMain/SuiteMenuClassAdd.ascx" TagPrefix="uc" TagName="SuiteMenuClassAdd" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>套餐类别</title></head>
<body>
<form id="form1" runat="server">
<uc:SuiteMenuClassAdd ID="SuiteMenuClassAdd1" runat="server" />
</form>
</body>
</html>
