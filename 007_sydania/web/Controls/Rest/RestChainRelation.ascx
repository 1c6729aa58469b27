<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.RestChainRelation" %>
<input type="hidden" id="hidLimit" runat="server" value="5" />
<h3>连锁分店</h3>
<asp:DataList ID="dlt" runat="server">
<ItemTemplate>[<%# Eval("BusinessStateStr") %>] <a href='/Rest/<%# Eval("restID") %>.shtml'><%# Eval("restName") %></a> <%# Eval("address") %></ItemTemplate>
</asp:DataList>
<asp:HyperLink ID="hLnkMoreRelation" runat="server" NavigateUrl="/Shop/Intro.aspx?RestId={0}" Text="更多分店" />
