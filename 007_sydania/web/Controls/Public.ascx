<%@ Control Language="C#" Inherits="Controls_Public" %>

