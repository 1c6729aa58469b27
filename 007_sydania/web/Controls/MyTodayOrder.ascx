<%@ Control Language="C#" Inherits="Controls_MyTodayOrder" %>

