<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.SystemImagesTemplate" %>
<asp:Label ID="lblTitleLimit" runat="server" Text="8" Visible="false" />
<asp:DataList ID="dltImg" runat="server" RepeatColumns="5" OnItemDataBound="dltImg_ItemDataBound">
<ItemTemplate><img src='/getImage_<%# Eval("photoID") %>_128_98_0_0_0_2.shtml' alt='<%# Eval("name") %>' width="128" height="98" /><br />
<asp:Label ID="lblName" runat="server" Text='<%# Eval("name") %>' /></ItemTemplate>
</asp:DataList>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="20" SendPageNo="true" />
