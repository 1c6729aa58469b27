<%@ Control Language="C#" Inherits="sydania.Web.Controls.Shop.DeliverMenu" %>

