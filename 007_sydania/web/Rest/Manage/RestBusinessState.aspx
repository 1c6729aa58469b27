<%@ Page Language="C#" Inherits="Rest_Manage_RestBusinessState" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/RestBusinessState.ascx" TagPrefix="uc" TagName="RestBusinessState" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>店铺营业状态</title></head>
<body>
<form id="form1" runat="server">
<h2>店铺营业状态</h2>
<uc:RestBusinessState ID="RestBusinessState1" runat="server" />
</form>
</body>
</html>
