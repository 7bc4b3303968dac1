<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.WebGame.Web.manage.messages" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>查看回复</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <asp:Literal ID="Literal1" runat="server" />
            <tr><td class="t">回复:</td><td><asp:TextBox ID="Revert" runat="server" TextMode="MultiLine" Rows="4" Columns="50" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="回复" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
    <script type="text/javascript" src="/include/manage.js"></script>
</body>
</html>
