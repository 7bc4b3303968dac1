<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.WebGame.Web.aspx.validcode" %>
