<%@ Page Language="C#" Inherits="checkCode" %>
