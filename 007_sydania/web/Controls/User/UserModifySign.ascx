<%@ Control Language="C#" Inherits="Controls_User_UserModifySign" %>
<input type="text" id="tbSign" runat="server" />
<textarea id="tbNote" runat="server"></textarea>
