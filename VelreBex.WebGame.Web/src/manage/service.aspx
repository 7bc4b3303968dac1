<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.WebGame.Web.manage.service" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>客服管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="?">客服列表</a> | <a href="?action=add">添加客服</a></p>
        <asp:Panel ID="AddItems" runat="server">
            <table>
                <tr><td>名称：</td><td><asp:TextBox ID="Titles" runat="server" CssClass="required" ToolTip="名称" /></td></tr>
                <tr><td>QQ：</td><td><asp:TextBox ID="QQ" runat="server" /></td></tr>
                <tr><td>MSN：</td><td><asp:TextBox ID="Msn" runat="server" /></td></tr>
                <tr><td>手机：</td><td><asp:TextBox ID="Mobile" runat="server" /></td></tr>
                <tr><td>电话：</td><td><asp:TextBox ID="Telphone" runat="server" /></td></tr>
                <tr><td>传真：</td><td><asp:TextBox ID="Fax" runat="server" /></td></tr>
                <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /></td></tr>
            </table>
        </asp:Panel>
        <asp:Panel ID="ListItems" runat="server">
            <table>
                <tr><th></th><th>编号</th><th>名称</th><th>QQ</th><th>手机</th><th>电话</th><th>传真</th><th>MSN</th><th>操作</th></tr>
                <% GetItemsList(); %>
            </table>
            <p><a href="javascript:game.dels()">删除所选</a></p>
            <% PageView(); %>
        </asp:Panel>
    </form>
    <script type="text/javascript" src="/include/manage.js"></script>
</body>
</html>
