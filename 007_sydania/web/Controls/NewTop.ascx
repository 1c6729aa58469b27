<%@ Control Language="C#" Inherits="sydania.Web.Controls.NewTop" %>

