<%@ Application Language="C#" Inherits="VelreBex.WebGame.Web.Global" %>
