<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.WebGame.Web.manage._default" %>
<% if (VelreBex.WebGame.Expand.ValidDate.CheckAdmin()) Manage(); %>
