<%@ Page Language="C#" Inherits="sydania.Web.getImage" %>
