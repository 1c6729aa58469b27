<%@ Page Language="C#" Inherits="adminweb_Building_AreaUploadPhoto" ValidateRequest="false" %>
<%@ Register Src="~/Building/AreaUpPhoto.ascx" TagPrefix="uc" TagName="AreaUpPhoto" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>上传楼宇图片</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
<uc:AreaUpPhoto ID="AreaUpPhoto1" runat="server" />
</form>
</body>
</html>
