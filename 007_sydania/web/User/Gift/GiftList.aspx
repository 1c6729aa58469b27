<%@ Page Language="C#" Inherits="User_Gift_GiftList" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<asp:PlaceHolder ID="phTop" runat="server"></asp:PlaceHolder>
<link rel="stylesheet" type="text/css" id="lnkTB" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkP" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkLib" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkKC" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkCT" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkNKC" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkUT" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkCSS" runat="server" />
<link rel="stylesheet" type="text/css" id="lnkJFSC" runat="server" />
<div id="Band" runat="server"></div>
<div id="divInfo" runat="server"></div>
<table id="giftClassTable" runat="server"></table>
<div id="divDemo" runat="server"></div>
<input type="hidden" id="gifClass" runat="server" />
<div id="divInt" runat="server"></div>
<div id="divIntNotLogin" runat="server"></div>
<span id="lblUserName" runat="server"></span>
<span id="lblTotalIntegral" runat="server"></span>
<span id="lblUsedIntegral" runat="server"></span>
<span id="lblExpendIntegral" runat="server"></span>
<asp:PlaceHolder ID="phBottom" runat="server"></asp:PlaceHolder>
</form>
</body>
</html>
