<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.Upload.Configure" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>上传参数设置</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td>生成缩略图：</td><td><asp:RadioButtonList ID="Thumbnail" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow">
                <asp:ListItem Value="1">是</asp:ListItem>
                <asp:ListItem Value="0" Selected="True">否</asp:ListItem>
            </asp:RadioButtonList></td></tr>
            <tr><td>缩略图宽度：</td><td><asp:TextBox ID="ThumbWidth" runat="server" /></td></tr>
            <tr><td>缩略图高度：</td><td><asp:TextBox ID="ThumbHeight" runat="server" /></td></tr>
            <tr><td>水印文字：</td><td><asp:TextBox ID="WaterString" runat="server" /></td></tr>
            <tr><td>水印图片：</td><td><asp:TextBox ID="WaterUrl" runat="server" /></td></tr>
            <tr><td>保存目录：</td><td><asp:TextBox ID="SavePath" runat="server" CssClass="required" ToolTip="保存目录" /></td></tr>
            <tr><td></td><td><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /></td></tr>
        </table>
    </form>
    <script type="text/javascript" src="/include/manage.js"></script>
</body>
</html>
