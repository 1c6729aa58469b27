<%@ Control Language="C#" Inherits="Controls_BottomNo51la" %>

