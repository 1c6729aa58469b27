<%@ WebService Language="C#" Class="adminWSR.adminWSR" %>
