<%@ Page Language="C#" %>
<%@ Register Src="~/Controls/NewTop.ascx" TagName="NewTop" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/Member/UserLoginInfo.ascx" TagName="UserLoginInfo" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/MyDelivery/AreaSelector.ascx" TagName="AreaSelector" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/MyDelivery/MyAddress.ascx" TagName="MyAddress" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/MyDelivery/SearchShop.ascx" TagName="SearchShop" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/MyDelivery/TopInfo.ascx" TagName="TopInfo" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/MyDelivery/SearchShopBulletin.ascx" TagName="SearchShopBulletin" TagPrefix="uc1" %>
<%@ Register Src="~/Controls/MyDelivery/HelpNotice.ascx" TagName="HelpNotice" TagPrefix="uc1" %>
<%@ Register Src="~/Template/default/controls/BottomNo51la.ascx" TagName="BottomNo51la" TagPrefix="uc1" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>外卖订餐</title></head>
<body>
<form id="form1" runat="server">
<uc1:UserLoginInfo ID="UserLoginInfo1" runat="server" />
<uc1:NewTop ID="NewTop1" runat="server" />
<uc1:AreaSelector ID="AreaSelector1" runat="server" />
<uc1:MyAddress ID="MyAddress1" runat="server" />
<uc1:SearchShop ID="SearchShop1" runat="server" />
<uc1:TopInfo ID="TopInfo1" runat="server" />
<uc1:SearchShopBulletin ID="SearchShopBulletin1" runat="server" />
<uc1:HelpNotice ID="HelpNotice1" runat="server" />
<uc1:BottomNo51la ID="BottomNo51la1" runat="server" />
</form>
</body>
</html>
