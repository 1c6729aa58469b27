<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.SystemImagesTemplate" %>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:Label ID="lblTitleLimit" runat="server" />
<asp:DataList ID="dltImg" runat="server" OnItemDataBound="dltImg_ItemDataBound"><ItemTemplate></ItemTemplate></asp:DataList>
