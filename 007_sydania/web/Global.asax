<%@ Application Inherits="ASP.global_asax" ClassName="SydaniaApplication" Language="C#" %>
