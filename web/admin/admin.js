// Meeting-room administration: the list pages' protocol (?did= / ?dlist= delete answering {state,data}),
// the add/edit forms opened in the page's iframe (they call window.parent.reload()) and the department tree.
function reload() { location.reload(); }
function del(q) {
    if (!confirm('确定删除？')) return;
    var x = new XMLHttpRequest();
    x.open('GET', location.pathname + '?' + q);
    x.onload = function () { var r = JSON.parse(x.responseText); alert(r.data || '已删除'); if (r.state == 1) reload(); };
    x.send();
}
function rd(id) { del('did=' + id); }
function rdl() {
    var ids = [], cs = document.getElementsByName('sel');
    for (var i = 0; i < cs.length; i++) if (cs[i].checked) ids.push(cs[i].value);
    if (ids.length) del('dlist=' + ids.join(','));
}
function dlg(url) { var f = document.getElementById('dlg'); f.src = url; f.style.display = 'block'; }
// nodes: [{text,id,nodes,state:{selected}}] as BuilderTree() writes them; mode: link, checkbox (posts depart) or radio (fills input #target)
function tree(nodes, mode, target) {
    var h = '<ul>';
    for (var i = 0; i < nodes.length; i++) {
        var n = nodes[i], on = n.state && n.state.selected ? ' checked' : '';
        if (on && mode == 'radio') document.getElementById(target).value = n.id;
        h += '<li>' + (mode == 'link' ? '<a href="?depart=' + n.id + '">' + n.text + '</a>'
            : '<label><input type="' + mode + '" name="' + (mode == 'radio' ? 'dtree' : 'depart') + '" value="' + n.id + '"' + on
              + (mode == 'radio' ? ' onclick="document.getElementById(\'' + target + '\').value=this.value"' : '') + ' />' + n.text + '</label>')
            + (n.nodes ? tree(n.nodes, mode, target) : '') + '</li>';
    }
    return h + '</ul>';
}
