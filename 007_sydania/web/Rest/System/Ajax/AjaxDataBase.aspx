<%@ Page Language="C#" Inherits="Rest_System_Ajax_AjaxDataBase" ValidateRequest="false" %>
