<%@ Page Language="C#" Inherits="User_UserCheckCode" %>
