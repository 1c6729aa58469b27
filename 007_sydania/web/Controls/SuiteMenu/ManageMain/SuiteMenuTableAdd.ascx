<%@ Control Language="C#" Inherits="sydania.Web.Controls.SuiteMenu.ManageMain.SuiteMenuTableAdd" %>
<asp:Label ID="lblRestName" runat="server" />
<asp:HiddenField ID="hidRestID" runat="server" />
<asp:HiddenField ID="hidMenuTableID" runat="server" />
<asp:HiddenField ID="hidSMClassID" runat="server" />
<asp:Label ID="lblSMClassName" runat="server" />
<asp:CheckBoxList ID="chkLstDeliverDay" runat="server" />
<asp:TextBox ID="tbDeliverTime" runat="server" />
<asp:TextBox ID="tbName" runat="server" />
<asp:TextBox ID="tbAmount" runat="server" />
<asp:TextBox ID="tbMainNote" runat="server" />
<asp:TextBox ID="tbCalorie" runat="server" />
<asp:TextBox ID="tbPabulum" runat="server" />
<asp:TextBox ID="tbTaste" runat="server" />
<Upload:InputFile ID="uploadFile" runat="server" />
<asp:Label ID="lblUploadImgMsg" runat="server" />
<asp:HyperLink ID="hlPhoto" runat="server" />
<asp:HiddenField ID="hidPhotoID" runat="server" />
<asp:Image ID="img" runat="server" />
<asp:Button ID="btnSubmit" runat="server" OnClick="btnSubmit_Click" Text="btnSubmit" />
<Upload:ProgressBar ID="ProgressBar1" runat="server" />
