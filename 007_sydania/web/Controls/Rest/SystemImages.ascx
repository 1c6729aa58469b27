<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.SystemImages" %>

