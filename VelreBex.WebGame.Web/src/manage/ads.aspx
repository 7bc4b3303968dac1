<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.WebGame.Web.manage.ads" %>
<%@ Register TagPrefix="velrebex" Namespace="VelreBex.Upload" Assembly="VelreBex.Upload" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>广告管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><a href="?">广告列表</a> | <a href="?action=add">添加广告</a> | <a href="/Torrolin.Uploader/parameter.aspx">上传参数设置</a></p>
        <asp:Panel ID="AddItems" runat="server">
            <table>
                <tr><td>标题：</td><td><asp:TextBox ID="Titles" runat="server" CssClass="required" ToolTip="标题" /></td></tr>
                <tr><td>图片：</td><td><velrebex:Upload ID="TorrolinUploader" runat="server" /></td></tr>
                <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /></td></tr>
            </table>
        </asp:Panel>
        <asp:Panel ID="ListItems" runat="server">
            <table>
                <tr><th></th><th>编号</th><th>标题</th><th>图片</th><th>操作</th></tr>
                <% GetItemsList(); %>
            </table>
            <p><a href="javascript:game.dels()">删除所选</a></p>
            <% PageView(); %>
        </asp:Panel>
    </form>
    <script type="text/javascript" src="/include/manage.js"></script>
</body>
</html>
