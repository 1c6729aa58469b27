<%@ Control Language="C#" Inherits="Controls_MyDelivery_UserLogin" %>

