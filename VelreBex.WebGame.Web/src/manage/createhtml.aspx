<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.WebGame.Web.manage.createhtml" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>生成静态页面</title>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td><asp:Button ID="CreateDefault" runat="server" Text="生成首页" OnClick="CreateDefault_Click" /></td><td><asp:Literal ID="LiterCreateDefault" runat="server" /></td></tr>
            <tr><td><asp:Button ID="CreateMonster" runat="server" Text="生成地图怪物" OnClick="CreateMonster_Click" /></td><td><asp:Literal ID="LiterMonster" runat="server" /></td></tr>
            <tr><td><asp:Button ID="CreateBlackart" runat="server" Text="生成技能魔法" OnClick="CreateBlackart_Click" /></td><td><asp:Literal ID="LiterBlackart" runat="server" /></td></tr>
            <tr><td><asp:Button ID="CreateProperty" runat="server" Text="生成装备道具" OnClick="CreateProperty_Click" /></td><td><asp:Literal ID="LiterCreateProperty" runat="server" /></td></tr>
            <tr><td><asp:Button ID="CreateFormula" runat="server" Text="生成合成公式" OnClick="CreateFormula_Click" /></td><td><asp:Literal ID="LiterFormula" runat="server" /></td></tr>
            <tr><td><asp:Button ID="CreateInfo" runat="server" Text="生成新闻资讯" OnClick="CreateInfo_Click" /></td><td><asp:Literal ID="LiterInfo" runat="server" /></td></tr>
            <tr><td><asp:Button ID="CreatePicture" runat="server" Text="生成图片" OnClick="CreatePicture_Click" /></td><td><asp:Literal ID="LiterPicture" runat="server" /></td></tr>
        </table>
    </form>
</body>
</html>
