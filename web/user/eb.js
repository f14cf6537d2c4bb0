// Employee area helpers: the department tree of BuilderTree() (text, id, nodes, state.selected, state.np) as inputs,
// and the attendee chips posted as hidden inputs emp / ep.
function tree(el, nodes, type, name) {
    function ul(ns) {
        var h = '<ul>';
        for (var i = 0; i < ns.length; i++) {
            var n = ns[i], s = n.state || {};
            h += '<li><label><input type="' + type + '" name="' + name + '" value="' + n.id + '"' + (s.selected ? ' checked' : '') +
                (s.np ? ' disabled' : '') + '>' + n.text + '</label>' + (n.nodes ? ul(n.nodes) : '') + '</li>';
        }
        return h + '</ul>';
    }
    document.getElementById(el).innerHTML = ul(nodes);
}
function rb(b) { b.parentNode.parentNode.removeChild(b.parentNode); }
function addChip(sel, name) {
    var o = sel.options[sel.selectedIndex];
    if (!o.value || document.getElementById(o.value)) return;
    var s = document.createElement('span');
    s.className = name; s.id = o.value;
    s.innerHTML = "<input name='" + name + "' value='" + o.value + "' type='hidden'>" + o.text + "<button onclick='rb(this)' type='button'>X</button> ";
    document.getElementById(name + 's').appendChild(s);
}
