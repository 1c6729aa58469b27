<%@ Control Language="C#" Inherits="Controls_BottomNo51la" %>
<div>
<%= bottomStr %>
<p align="center"><%= getRecord() %></p>
</div>
