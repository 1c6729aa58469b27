<%@ Page Language="C#" %>
<script runat="server">
void Page_Load(object s, EventArgs e) { sel2.DataBind(); }
</script>
<select id="sel2" runat="server" DataSource='<%# new ListItem[] { new ListItem("普通菜单", "0"), new ListItem("套餐", "1") } %>' DataTextField="Text" DataValueField="Value"></select>
