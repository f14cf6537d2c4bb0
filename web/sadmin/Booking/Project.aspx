<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Project.aspx.cs" Inherits="sadmin_Project" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>课题</title>
    <script>
        function del(id) { if (!confirm("确定删除？")) return; var x = new XMLHttpRequest(); x.open("GET", "?did=" + id); x.onload = function () { var r = JSON.parse(x.responseText); alert(r.data); if (r.state == 1) location.reload(); }; x.send(); }
    </script>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <h3>课题</h3>
    <form method="get">名称：<input name="name" value="<%: Request["name"] %>" /> <input type="submit" value="查询" /></form>
    <table border="1">
        <tr><th>编号</th><th>名称</th><th>内容</th><th></th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><%# Eval("p_index") %></td><td><%# Eval("p_name") %></td><td><%# Eval("p_content") %></td>
            <td><a href="ProjectEdit.aspx?id=<%# Eval("p_id") %>">编辑</a> <a href="javascript:del('<%# Eval("p_id") %>')">删除</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
