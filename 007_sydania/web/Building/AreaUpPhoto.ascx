<%@ Control Language="C#" Inherits="adminweb_Building_AreaUpPhoto" %>
<Upload:InputFile ID="ClassPhoto" runat="server" />
<asp:Image ID="Image1" runat="server" />
