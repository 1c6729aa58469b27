<%@ Control Language="C#" Inherits="Controls_IndexTop" %>

