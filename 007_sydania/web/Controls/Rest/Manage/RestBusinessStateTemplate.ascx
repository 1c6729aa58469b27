<%@ Control Language="C#" Inherits="Controls_Rest_Manage_RestBusinessStateTemplate" %>
<div id="RestBusinessState_list" runat="server"></div>
<cc1:myPageControl ID="MyPageControl1" runat="server" PageSize="10" IsDoPostBack="false" JavascriptFunction="getStateList" />
