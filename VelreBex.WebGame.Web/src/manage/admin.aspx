<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.WebGame.Web.manage.admin" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>管理员管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="?">管理员列表</a> | <a href="?action=add">添加管理员</a></p>
        <asp:Panel ID="AddItems" runat="server">
            <table>
                <tr><td>用户名：</td><td><asp:TextBox ID="UserName" runat="server" CssClass="required" ToolTip="用户名" /></td></tr>
                <tr><td>密码：</td><td><asp:TextBox ID="UserPwd" runat="server" TextMode="Password" CssClass="required" ToolTip="密码" /></td></tr>
                <tr><td>确认密码：</td><td><asp:TextBox ID="Confirm" runat="server" TextMode="Password" CssClass="required" ToolTip="确认密码" /></td></tr>
                <tr><td>权限：</td><td><asp:RadioButtonList ID="UserPower" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Value="1">超级管理</asp:ListItem>
                    <asp:ListItem Value="0" Selected="True">普通管理</asp:ListItem>
                </asp:RadioButtonList></td></tr>
                <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="添加" OnClick="btnSubmit_Click" /></td></tr>
            </table>
        </asp:Panel>
        <asp:Panel ID="ListItems" runat="server">
            <table>
                <tr><th></th><th>编号</th><th>用户名</th><th>权限</th><th>最后登录IP</th><th>操作</th></tr>
                <% GetItemsList(); %>
            </table>
            <p><a href="javascript:game.dels()">删除所选</a></p>
            <% PageView(); %>
        </asp:Panel>
    </form>
    <script type="text/javascript" src="/include/manage.js"></script>
</body>
</html>
