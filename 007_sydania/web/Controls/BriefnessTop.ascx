<%@ Control Language="C#" Inherits="Controls_BriefnessTop" %>

