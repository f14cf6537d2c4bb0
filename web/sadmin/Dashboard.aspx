<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Dashboard.aspx.cs" Inherits="sadmin_Dashboard" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>今日设备使用</title>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <h3>今日设备使用</h3>
    <form method="get" action="/sysadmin/EquipmentUse.aspx">
        <select name="eid"><%= bindEquipment() %></select> <input type="submit" value="查看使用记录" />
    </form>
    <table border="1">
        <tr><th>用户</th><th>设备</th><th>开始</th><th>结束</th></tr>
        <asp:Repeater ID="rptCurrentBooking" runat="server"><ItemTemplate>
        <tr><td><a href="/sadmin/User/UserDetails.aspx?id=<%# Eval("u_id") %>"><%# Eval("u_name") %></a></td><td><%# Eval("e_name") %></td>
            <td><%# Eval("eu_start", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("eu_end", "{0:yyyy-MM-dd HH:mm}") %></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
