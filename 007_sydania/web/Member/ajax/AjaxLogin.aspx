<%@ Page Language="C#" Inherits="Member_ajax_AjaxLogin" ValidateRequest="false" %>
