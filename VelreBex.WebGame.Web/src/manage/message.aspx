<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.WebGame.Web.manage.message" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>留言管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><th></th><th>编号</th><th>留言人</th><th>传奇名称</th><th>QQ</th><th>电话</th><th>审核</th><th>操作</th></tr>
            <% GetItemsList(); %>
        </table>
        <p><a href="javascript:game.dels()">删除所选</a></p>
        <% PageView(); %>
    </form>
    <script type="text/javascript" src="/include/manage.js"></script>
</body>
</html>
