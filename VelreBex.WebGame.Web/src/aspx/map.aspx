<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.WebGame.Web.aspx.map" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>地图怪物</title>
</head>
<body>
    <ul class="category"><% GetCategory(); %></ul>
    <h2>怪物</h2>
    <table class="monsters"><% Monsters(); %></table>
    <h2>地图</h2>
    <% Maps(); %>
</body>
</html>
