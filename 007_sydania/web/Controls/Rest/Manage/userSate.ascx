<%@ Control Language="C#" Inherits="Controls_Rest_Manage_userSate" %>

