<%@ Control Language="C#" Inherits="Template_Default_Controls_Member_MemberLogin" %>

