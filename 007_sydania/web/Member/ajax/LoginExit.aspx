<%@ Page Language="C#" Inherits="Member_ajax_LoginExit" ValidateRequest="false" %>
