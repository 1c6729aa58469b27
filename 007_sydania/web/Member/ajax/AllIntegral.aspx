<%@ Page Language="C#" Inherits="Member_ajax_AllIntegral" ValidateRequest="false" %>
