<%@ Page Language="C#" Inherits="sydania.Web.Install.Ajax.AjaxInstall" %>
