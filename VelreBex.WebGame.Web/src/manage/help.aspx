<%@ Page Language="C#" AutoEventWireup="true" Inherits="VelreBex.WebGame.Web.manage.help" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>帮助</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>后台管理帮助</h3>
        <ul>
            <li><a href="admin.aspx">admin.aspx</a>：管理员的列表、添加、修改、删除，点击权限切换超级管理与普通管理。</li>
            <li>Category.aspx?t=<a href="Category.aspx?t=map">map</a>|<a href="Category.aspx?t=monster">monster</a>|<a href="Category.aspx?t=property">property</a>|<a href="Category.aspx?t=blackart">blackart</a>|<a href="Category.aspx?t=news">news</a>|<a href="Category.aspx?t=ula">ula</a>|<a href="Category.aspx?t=pic">pic</a>：地图、怪物、装备道具、技能魔法、新闻、合成公式、图片七类分类，编号小于保留数的分类只能修改。</li>
            <li><a href="ads.aspx">ads.aspx</a>：网站广告，标题与上传的图片。</li>
            <li><a href="configure.aspx">configure.aspx</a>：网站名称、标题、关键字、联系方式等网站设置。</li>
            <li><a href="message.aspx">message.aspx</a>：留言列表，点击审核状态切换已审与未审；<a href="messages.aspx">messages.aspx</a> 查看留言并回复。</li>
            <li><a href="service.aspx">service.aspx</a>：客服联系方式（QQ、MSN、手机、电话、传真）。</li>
            <li><a href="music.aspx">music.aspx</a>：背景音乐列表，每次修改都重写 FlashMusic/musiclist.xml。</li>
            <li><a href="createhtml.aspx">createhtml.aspx</a>：用模板生成首页、地图怪物、技能、装备、合成公式、新闻、图片的静态页面。</li>
            <li>列表中勾选多行后点“删除所选”可批量删除。</li>
        </ul>
    </form>
    <script type="text/javascript" src="/include/manage.js"></script>
</body>
</html>
