// Back-office script: sign-out, the menu toggle of the shell and the forms' checks.

function AdminLogout() {
    if (confirm('确认退出登录?')) location.href = 'login.aspx?action=logout';
}

var VelreBexManage = {
    // shows or hides the left menu of the shell
    s: function (button) {
        var menu = document.getElementById('MainLeft'), nav = document.getElementById('Navigation');
        var open = button.className != 'Close';
        if (menu) menu.style.display = open ? '' : 'none';
        if (nav) nav.style.display = open ? '' : 'none';
        button.className = open ? 'Close' : 'Open';
        button.title = open ? 'close leftmenu' : 'open leftmenu';
    }
};

// The submit buttons call this: every field with the class "required" must be filled in.
function PageValid() {
    var fields = document.getElementsByTagName('*');
    for (var i = 0; i < fields.length; i++) {
        if ((' ' + fields[i].className + ' ').indexOf(' required ') > -1 && fields[i].value.replace(/\s/g, '') == '') {
            alert((fields[i].title || '此项') + '不能为空');
            fields[i].focus();
            return false;
        }
    }
    return true;
}
