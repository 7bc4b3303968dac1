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

// The shell's top menu: its Nth item shows the left list LeftMenuN, hides the others and takes the class "Here".
(function () {
    var nav = document.getElementById('MarketNav');
    if (!nav) return;
    var items = nav.getElementsByTagName('li');
    for (var i = 0; i < items.length; i++) items[i].onclick = (function (n) {
        return function () {
            for (var j = 0; j < items.length; j++) {
                items[j].className = j == n ? 'Here' : '';
                var list = document.getElementById('LeftMenu' + j);
                if (list) list.style.display = j == n ? '' : 'none';
            }
        };
    })(i);
})();

// The submit buttons call this: every field with the class "required" must be filled in, and
// a Confirm field must repeat UserPwd.
function PageValid() {
    var fields = document.getElementsByTagName('*');
    for (var i = 0; i < fields.length; i++) {
        if ((' ' + fields[i].className + ' ').indexOf(' required ') > -1 && fields[i].value.replace(/\s/g, '') == '') {
            alert((fields[i].title || '此项') + '不能为空');
            fields[i].focus();
            return false;
        }
    }
    var confirm = document.getElementById('Confirm'), password = document.getElementById('UserPwd');
    if (confirm && password && confirm.value != password.value) {
        alert('两次输入的密码不一致');
        confirm.focus();
        return false;
    }
    return true;
}

// The lists: each row's checkbox calls game.checkdels(), the "delete selected" link game.dels().
var game = {
    ids: ',',
    checkdels: function () {
        var boxes = document.getElementsByName('checkme');
        game.ids = ',';
        for (var i = 0; i < boxes.length; i++)
            if (boxes[i].checked) game.ids += boxes[i].value + ',';
    },
    // goes to ?action=dels&i=,3,5, keeping the list's t= (the pages put a 0 on each end)
    dels: function () {
        if (game.ids == ',') { alert('请先选择要删除的记录'); return; }
        if (!confirm('确认删除所选记录 ?')) return;
        var t = location.search.match(/[?&]t=([^&]*)/);
        location.href = '?' + (t ? 't=' + t[1] + '&' : '') + 'action=dels&i=' + game.ids;
    }
};
