<%@ WebService Language="C#" Class="WsChat" %>
