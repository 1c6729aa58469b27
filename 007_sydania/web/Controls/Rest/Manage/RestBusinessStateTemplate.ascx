<%@ Control Language="C#" Inherits="Controls_Rest_Manage_RestBusinessStateTemplate" %>
<cc1:myPageControl ID="MyPageControl1" runat="server" />
<div id="RestBusinessState_list" runat="server"></div>
