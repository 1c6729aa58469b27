<%@ Page Language="C#" Inherits="Member_ajax_CheckLogin" ValidateRequest="false" %>
