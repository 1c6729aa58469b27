<%@ Page Language="C#" Inherits="sydania.Web.Rest.Manage.AreaAdd" ValidateRequest="false" %>
<%@ Register Src="~/Controls/Rest/Manage/AreaAdd.ascx" TagPrefix="uc" TagName="AreaAdd" %>
<%@ Register Src="~/Controls/Rest/Manage/AreaManage.ascx" TagPrefix="uc" TagName="AreaManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>提交新楼宇</title></head>
<body>
<form id="form1" runat="server">
<h2>提交新楼宇</h2>
<p>网站的楼宇目录里没有您送达的楼宇时，可以在这里提交，审核通过后就能选用。</p>
<uc:AreaAdd ID="AreaAdd1" runat="server" />
<uc:AreaManage ID="AreaManage1" runat="server" />
</form>
</body>
</html>
