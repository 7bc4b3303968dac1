<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.WebGame.Web.manage.music" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>音乐管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="?">音乐列表</a> | <a href="?action=add">添加音乐</a></p>
        <asp:Panel ID="AddItems" runat="server">
            <table>
                <tr><td>歌名：</td><td><asp:TextBox ID="Title" runat="server" CssClass="required" ToolTip="歌名" /></td></tr>
                <tr><td>歌手：</td><td><asp:TextBox ID="Singer" runat="server" /></td></tr>
                <tr><td>文件地址：</td><td><asp:TextBox ID="FilePath" runat="server" CssClass="required" ToolTip="文件地址" /></td></tr>
                <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /></td></tr>
            </table>
        </asp:Panel>
        <asp:Panel ID="ListItems" runat="server">
            <table>
                <tr><th></th><th>编号</th><th>歌名</th><th>歌手</th><th>文件地址</th><th>操作</th></tr>
                <% GetItemsList(); %>
            </table>
            <p><a href="javascript:game.dels()">删除所选</a></p>
            <% PageView(); %>
        </asp:Panel>
    </form>
    <script type="text/javascript" src="/include/manage.js"></script>
</body>
</html>
