<%@ Control Language="C#" Inherits="sydania.Web.Controls.Rest.Manage.RestManage_Comments" %>

