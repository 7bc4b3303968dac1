<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.WebGame.Web.aspx.blackart" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>技能魔法</title>
</head>
<body>
    <h2>技能魔法</h2>
    <table class="blackarts"><% GetItems(VelreBex.Common.Utility.CheckInt(Request["i"])); %></table>
</body>
</html>
