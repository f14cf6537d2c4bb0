<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Equipment.aspx.cs" Inherits="sysadmin_Equipment" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>设备</title>
    <script>
        function send(q) { var x = new XMLHttpRequest(); x.open("GET", "?" + q); x.onload = function () { var r = JSON.parse(x.responseText); alert(r.data); if (r.state == 1) location.reload(); }; x.send(); }
        function del(id) { if (confirm("确定删除？")) send("did=" + id); }
        function delList() { var l = []; var c = document.getElementsByName("ck"); for (var i = 0; i < c.length; i++) if (c[i].checked) l.push(c[i].value); if (l.length && confirm("确定删除所选？")) send("dlist=" + l.join(",")); }
    </script>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <h3>设备</h3>
    <form method="get">名称：<input name="e_name" value="<%: Request["e_name"] %>" /> <input type="submit" value="查询" /></form>
    <p><a href="EquipmentCreate.aspx">新建设备</a> <a href="javascript:delList()">删除所选</a></p>
    <table border="1">
        <tr><th></th><th>编号</th><th>名称</th><th>备注</th><th>开放预约</th><th>创建时间</th><th>更新时间</th><th></th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><input type="checkbox" name="ck" value="<%# Eval("id") %>" /></td><td><%# Eval("e_index") %></td><td><%# Eval("e_name") %></td><td><%# Eval("e_note") %></td>
            <td><%# Eval("e_allow") %></td><td><%# Eval("e_cdate", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("e_udate", "{0:yyyy-MM-dd HH:mm}") %></td>
            <td><a href="EquipmentEdit.aspx?id=<%# Eval("id") %>">编辑</a> <a href="javascript:del('<%# Eval("id") %>')">删除</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
