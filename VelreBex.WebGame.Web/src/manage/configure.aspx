<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.WebGame.Web.manage.configure" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>网站设置</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>网站名称：</td><td><asp:TextBox ID="WebSiteName" runat="server" CssClass="required" ToolTip="网站名称" /></td></tr>
            <tr><td>网站地址：</td><td><asp:TextBox ID="WebUrl" runat="server" /></td></tr>
            <tr><td>网站标题：</td><td><asp:TextBox ID="WebTitle" runat="server" CssClass="required" ToolTip="网站标题" /></td></tr>
            <tr><td>关键字：</td><td><asp:TextBox ID="KeyWords" runat="server" /></td></tr>
            <tr><td>网站描述：</td><td><asp:TextBox ID="DEscription" runat="server" TextMode="MultiLine" /></td></tr>
            <tr><td>热门关键字：</td><td><asp:TextBox ID="HotKeyWord" runat="server" /></td></tr>
            <tr><td>公司名称：</td><td><asp:TextBox ID="Compay" runat="server" /></td></tr>
            <tr><td>联系人：</td><td><asp:TextBox ID="Contact" runat="server" /></td></tr>
            <tr><td>电话：</td><td><asp:TextBox ID="TelPhone" runat="server" /></td></tr>
            <tr><td>传真：</td><td><asp:TextBox ID="Fax" runat="server" /></td></tr>
            <tr><td>手机：</td><td><asp:TextBox ID="Mobile" runat="server" /></td></tr>
            <tr><td>邮件：</td><td><asp:TextBox ID="Email" runat="server" /></td></tr>
            <tr><td>地址：</td><td><asp:TextBox ID="OfficeAdd" runat="server" /></td></tr>
            <tr><td>邮编：</td><td><asp:TextBox ID="PostCode" runat="server" /></td></tr>
            <tr><td>备案号：</td><td><asp:TextBox ID="WebIcp" runat="server" /></td></tr>
            <tr><td>访问人数：</td><td><asp:TextBox ID="Visitors" runat="server" /></td></tr>
            <tr><td>会员人数：</td><td><asp:TextBox ID="Associators" runat="server" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
    <script type="text/javascript" src="/include/manage.js"></script>
</body>
</html>
