<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.WebGame.Web.manage.Category" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>分类管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3><%= PageTitle %></h3>
        <p><a href="?t=<%= Type %>">分类列表</a> | <a href="?t=<%= Type %>&amp;action=add">添加分类</a></p>
        <asp:Panel ID="AddItems" runat="server">
            <table>
                <tr><td>分类名称：</td><td><asp:TextBox ID="ClassName" runat="server" CssClass="required" ToolTip="分类名称" /></td></tr>
                <tr><td>目录名：</td><td><asp:TextBox ID="FileName" runat="server" /></td></tr>
                <tr><td>状态：</td><td><asp:RadioButtonList ID="State" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                    <asp:ListItem Value="1" Selected="True">前台显示</asp:ListItem>
                    <asp:ListItem Value="0">前台隐藏</asp:ListItem>
                </asp:RadioButtonList></td></tr>
                <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /></td></tr>
            </table>
        </asp:Panel>
        <asp:Panel ID="ListItems" runat="server">
            <table>
                <tr><th></th><th>编号</th><th>分类名称</th><th>目录名</th><th>状态</th><th>图标</th><th>操作</th></tr>
                <% GetItems(); %>
            </table>
            <p><a href="javascript:game.dels()">删除所选</a></p>
            <% PageView(); %>
        </asp:Panel>
    </form>
    <script type="text/javascript" src="/include/manage.js"></script>
</body>
</html>
