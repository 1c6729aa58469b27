<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.RestChainRelation" %>
<asp:DataList ID="dlt" runat="server"><ItemTemplate></ItemTemplate></asp:DataList>
<input type="hidden" id="hidLimit" runat="server" />
<asp:HyperLink ID="hLnkMoreRelation" runat="server" />
