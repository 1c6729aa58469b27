<%@ Control Language="C#" Inherits="Template_Default_Controls_Rest_RestFlowSheet" %>

