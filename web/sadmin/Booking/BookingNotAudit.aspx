<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BookingNotAudit.aspx.cs" Inherits="sadmin_Booking_BookingNotAudit" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>待审核预约</title>
    <style>.glyphicon-ok:before { content: "✓"; } .glyphicon-remove:before { content: "✗"; }</style>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <h3>待审核预约</h3>
    <form method="get">
        姓名：<input name="u_name" value="<%: Request["u_name"] %>" />
        设备：<select name="eid"><option value="">全部</option>
            <asp:Repeater ID="rptEquipment" runat="server"><ItemTemplate><option value="<%# Eval("e_id") %>"><%# Eval("e_name") %></option></ItemTemplate></asp:Repeater>
        </select>
        <input type="submit" value="查询" />
    </form>
    <table border="1">
        <tr><th>编号</th><th>账号</th><th>姓名</th><th>设备</th><th>备注</th><th>时间分配方式</th><th>开始</th><th>结束</th><th>教师审核</th><th>管理员审核</th><th>审核备注</th><th>申请时间</th><th></th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><%# Eval("b_index") %></td><td><%# Eval("u_user") %></td><td><%# Eval("u_name") %></td><td><%# Eval("e_name") %></td><td><%# Eval("b_note") %></td>
            <td><%# GetName((int)Eval("b_stype")) %></td><td><%# Eval("b_start", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("b_end", "{0:yyyy-MM-dd HH:mm}") %></td>
            <td><%# GetVerify((int)Eval("b_tVerify")) %></td><td><%# GetVerify((int)Eval("b_mVerify")) %></td><td><%# Eval("b_mVerifyNote") %></td><td><%# Eval("b_cdate", "{0:yyyy-MM-dd HH:mm}") %></td>
            <td><a href="/sysadmin/BookingDetails.aspx?id=<%# Eval("id") %>">详情</a> <a href="/sysadmin/BookingAudit.aspx?id=<%# Eval("id") %>">审核</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
