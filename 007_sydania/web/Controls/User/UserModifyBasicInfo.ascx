<%@ Control Language="C#" Inherits="Controls_User_UserModifyBasicInfo" %>
<%@ Register Src="~/Controls/User/UserModifySign.ascx" TagPrefix="uc" TagName="UserModifySign" %>
<%@ Register Src="~/Controls/User/UserModifyFriendTarget.ascx" TagPrefix="uc" TagName="UserModifyFriendTarget" %>
<uc:UserModifySign ID="UserModifySign1" runat="server" />
<uc:UserModifyFriendTarget ID="UserModifyFriendTarget1" runat="server" />
<p><a href="/User/ModifyBasicInfo.aspx">修改基本资料和头像</a> <a href="/User/Default.aspx">返回会员中心</a></p>
