<%@ WebService Language="C#" Class="Msn" %>
