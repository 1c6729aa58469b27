<%@ Page Language="C#" Inherits="sydania.Web.SuiteMenu.ManageMain.SuiteMenuContentManage" ValidateRequest="false" %>
<%@ Register Src="~/Controls/SuiteMenu/ManageMain/suitemenucontentmanage.ascx" TagPrefix="uc" TagName="SuiteMenuContentManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>配置套餐内容</title></head>
<body>
<form id="form1" runat="server">
<uc:SuiteMenuContentManage ID="SuiteMenuContentManage1" runat="server" />
</form>
</body>
</html>
