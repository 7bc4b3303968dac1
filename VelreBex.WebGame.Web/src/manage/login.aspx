<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.WebGame.WebSite.manage.login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
</head>
<body>
    <form id="form1" runat="server">
        <h3>后台管理登录</h3>
        <p>用户名：<asp:TextBox ID="UserName" runat="server" CssClass="required" ToolTip="用户名" /></p>
        <p>密　码：<asp:TextBox ID="UserPwd" runat="server" TextMode="Password" CssClass="required" ToolTip="密码" /></p>
        <p>验证码：<asp:TextBox ID="ValidCode" runat="server" Width="60" /> <img src="../aspx/validcode.aspx" alt="验证码" onclick="this.src='../aspx/validcode.aspx?'+Math.random()" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="登录" OnClick="btnSubmit_Click" /></p>
    </form>
    <script type="text/javascript" src="/include/manage.js"></script>
</body>
</html>
