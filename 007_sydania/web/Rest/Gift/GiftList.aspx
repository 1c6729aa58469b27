<%@ Page Language="C#" Inherits="Rest_Gift_GiftList" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server">
<div id="lbTotalCount" runat="server"></div>
<div id="lbChangeCount" runat="server"></div>
<span id="lbLeaveCount" runat="server"></span>
<div id="lbIntegral" runat="server"></div>
<asp:DropDownList ID="ddGiftClass" runat="server" OnSelectedIndexChanged="ddGiftClass_SelectedIndexChanged" AutoPostBack="true" />
<asp:TextBox ID="tbGiftName" runat="server" />
<asp:TextBox ID="tbStock" runat="server" />
<asp:TextBox ID="tbStock2" runat="server" />
<input type="hidden" id="hidType" runat="server" />
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<asp:GridView ID="GridView1" runat="server"></asp:GridView>
<asp:LinkButton ID="lbtUp" runat="server" OnClick="lbtUp_Click" Text="lbtUp" />
<asp:LinkButton ID="lbtSave" runat="server" OnClick="lbtSave_Click" Text="lbtSave" />
<asp:LinkButton ID="lbtDown" runat="server" OnClick="lbtDown_Click" Text="lbtDown" />
</form>
</body>
</html>
