<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserQuery.aspx.cs" Inherits="sadmin_User_UserQuery" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>查找用户</title>
</head>
<body>
    <uc:NewHeader ID="NewHeader1" runat="server" />
    <h3>查找用户</h3>
    <form method="get">姓名/账号/手机：<input name="search" value="<%: Request["search"] %>" /> <input type="submit" value="查找" /></form>
    <asp:Literal ID="litCount" runat="server" />
    <table border="1">
        <tr><th>账号</th><th>姓名</th><th>手机</th><th>性别</th><th>备注</th><th>允许登录</th><th></th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><%# Eval("u_user") %></td><td><%# Eval("u_name") %></td><td><%# Eval("u_phone") %></td><td><%# Eval("u_sex") %></td><td><%# Eval("u_note") %></td>
            <td><%# Eval("u_islogin") %></td><td><a href="UserDetails.aspx?id=<%# Eval("u_id") %>">详情</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
