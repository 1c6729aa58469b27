<%@ Control Language="C#" Inherits="sydania.Web.Controls.Manage.Left" %>

