<%@ WebService Language="C#" Class="userManageWSR.userManageWSR" %>
