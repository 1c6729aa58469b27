<%@ Control Language="C#" Inherits="Controls_MyDelivery_SearchShop" %>

