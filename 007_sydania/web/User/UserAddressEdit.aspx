<%@ Page Language="C#" Inherits="User_UserAddressEdit" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="hdId" runat="server" />
<input type="hidden" id="hdAreaId" runat="server" />
<input type="radio" id="rdHide" runat="server" />
<input type="radio" id="rdHide2" runat="server" />
<input type="radio" id="rdOther" runat="server" />
<input type="text" id="tbTypeName" runat="server" />
<span id="lblTypeNameMessage" runat="server"></span>
<input type="text" id="tbArea" runat="server" />
<input type="text" id="tbAddress" runat="server" />
<input type="text" id="tbContactPerson" runat="server" />
<input type="text" id="tbContactMobile" runat="server" />
<input type="text" id="tbContactPhone" runat="server" />
<input type="text" id="tbContactSubPhone" runat="server" />
</form>
</body>
</html>
