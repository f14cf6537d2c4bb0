<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="User.aspx.cs" Inherits="sysadmin_User" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>用户</title>
    <script>
        function del(id) { if (!confirm("确定删除？")) return; var x = new XMLHttpRequest(); x.open("GET", "?did=" + id); x.onload = function () { var r = JSON.parse(x.responseText); alert(r.data); if (r.state == 1) location.reload(); }; x.send(); }
    </script>
</head>
<body>
    <uc:NewHeader ID="NewHeader1" runat="server" />
    <h3>用户</h3>
    <form method="get">姓名：<input name="u_name" value="<%: Request["u_name"] %>" /> 账号：<input name="u_user" value="<%: Request["u_user"] %>" /> <input type="submit" value="查询" /></form>
    <table border="1">
        <tr><th>编号</th><th>账号</th><th>姓名</th><th>手机</th><th>性别</th><th>备注</th><th>允许登录</th><th>创建时间</th><th></th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><%# Eval("u_index") %></td><td><%# Eval("u_user") %></td><td><%# Eval("u_name") %></td><td><%# Eval("u_phone") %></td><td><%# Eval("u_sex") %></td>
            <td><%# Eval("u_note") %></td><td><%# Eval("u_islogin") %></td><td><%# Eval("u_cdate", "{0:yyyy-MM-dd HH:mm}") %></td>
            <td><a href="/sadmin/User/UserDetails.aspx?id=<%# Eval("id") %>">详情</a> <a href="UserEdit.aspx?id=<%# Eval("id") %>">编辑</a> <a href="javascript:del('<%# Eval("id") %>')">删除</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
