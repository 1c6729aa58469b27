<%@ Control Language="C#" Inherits="sydania.Controls.Rest.RestShowMessage" %>

