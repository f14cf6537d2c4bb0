<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EquipmentUse.aspx.cs" Inherits="sysadmin_EquipmentUse" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>设备使用记录</title>
    <script>
        function send(q) { var x = new XMLHttpRequest(); x.open("GET", "?" + q); x.onload = function () { var r = JSON.parse(x.responseText); alert(r.data); if (r.state == 1) location.reload(); }; x.send(); }
        function del(id) { if (confirm("确定删除？")) send("did=" + id); }
        function delList() { var l = []; var c = document.getElementsByName("ck"); for (var i = 0; i < c.length; i++) if (c[i].checked) l.push(c[i].value); if (l.length && confirm("确定删除所选？")) send("dlist=" + l.join(",")); }
    </script>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <h3>设备使用记录</h3>
    <form method="get">
        姓名：<input name="u_name" value="<%: Request["u_name"] %>" /> 账号：<input name="u_user" value="<%: Request["u_user"] %>" />
        设备：<select name="eid"><option value="">全部</option>
            <asp:Repeater ID="rptEquipment" runat="server"><ItemTemplate><option value="<%# Eval("e_id") %>"><%# Eval("e_name") %></option></ItemTemplate></asp:Repeater>
        </select>
        <input type="submit" value="查询" />
    </form>
    <p><a href="EquipmentUseCreate.aspx">分配使用时间</a> <a href="javascript:delList()">删除所选</a></p>
    <table border="1">
        <tr><th></th><th>编号</th><th>账号</th><th>姓名</th><th>设备</th><th>预约编号</th><th>开始</th><th>结束</th><th>课题</th><th></th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><input type="checkbox" name="ck" value="<%# Eval("id") %>" /></td><td><%# Eval("eu_index") %></td><td><%# Eval("u_user") %></td><td><%# Eval("u_name") %></td>
            <td><%# Eval("e_name") %></td><td><%# Eval("b_index") %></td><td><%# Eval("eu_start", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("eu_end", "{0:yyyy-MM-dd HH:mm}") %></td>
            <td><%# Eval("p_name") %></td><td><a href="javascript:del('<%# Eval("id") %>')">删除</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
