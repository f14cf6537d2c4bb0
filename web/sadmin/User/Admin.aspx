<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Admin.aspx.cs" Inherits="sadmin_User_Admin" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>管理员</title>
    <script>
        function del(id) { if (!confirm("确定删除？")) return; var x = new XMLHttpRequest(); x.open("GET", "?did=" + id); x.onload = function () { var r = JSON.parse(x.responseText); alert(r.data); if (r.state == 1) location.reload(); }; x.send(); }
    </script>
</head>
<body>
    <uc:NewHeader ID="NewHeader1" runat="server" />
    <h3>管理员</h3>
    <form method="get">姓名：<input name="u_name" value="<%: Request["u_name"] %>" /> <input type="submit" value="查询" /></form>
    <p><a href="AdminCreate.aspx">新建管理员</a></p>
    <table border="1">
        <tr><th>编号</th><th>账号</th><th>姓名</th><th>手机</th><th>备注</th><th>创建时间</th><th></th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><%# Eval("sa_index") %></td><td><%# Eval("sa_user") %></td><td><%# Eval("sa_name") %></td><td><%# Eval("sa_phone") %></td><td><%# Eval("sa_note") %></td>
            <td><%# Eval("sa_cdate", "{0:yyyy-MM-dd HH:mm}") %></td>
            <td><a href="AdminEditPass.aspx?id=<%# Eval("id") %>">设置密码</a> <a href="javascript:del('<%# Eval("id") %>')">删除</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
