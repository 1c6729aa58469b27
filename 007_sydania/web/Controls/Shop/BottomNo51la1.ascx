<%@ Control Language="C#" Inherits="Controls_Shop_BottomNo51la1" %>
<div><%= bottomStr %></div>
