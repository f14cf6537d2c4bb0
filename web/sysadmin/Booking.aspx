<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Booking.aspx.cs" Inherits="sysadmin_Booking" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>预约</title>
    <style>.glyphicon-ok:before { content: "✓"; } .glyphicon-remove:before { content: "✗"; }</style>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <h3>预约</h3>
    <form method="get">
        状态：<select name="state"><option value="">全部</option><option value="-1">未审核</option><option value="0">未通过</option><option value="1">已通过</option></select>
        姓名：<input name="u_name" value="<%: Request["u_name"] %>" />
        设备：<select name="eid"><option value="">全部</option>
            <asp:Repeater ID="rptEquipment" runat="server"><ItemTemplate><option value="<%# Eval("e_id") %>"><%# Eval("e_name") %></option></ItemTemplate></asp:Repeater>
        </select>
        <input type="submit" value="查询" />
    </form>
    <table border="1">
        <tr><th>编号</th><th>账号</th><th>姓名</th><th>设备</th><th>备注</th><th>时间分配方式</th><th>开始</th><th>结束</th><th>教师审核</th><th>管理员审核</th><th>审核备注</th><th>申请时间</th><th>课题</th><th></th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><%# Eval("b_index") %></td><td><%# Eval("u_user") %></td><td><%# Eval("u_name") %></td><td><%# Eval("e_name") %></td><td><%# Eval("b_note") %></td>
            <td><%# GetName((int)Eval("b_stype")) %></td><td><%# Eval("b_start", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("b_end", "{0:yyyy-MM-dd HH:mm}") %></td>
            <td><%# GetVerify((int)Eval("b_tVerify")) %></td><td><%# GetVerify((int)Eval("b_mVerify")) %></td><td><%# Eval("b_mVerifyNote") %></td><td><%# Eval("b_cdate", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("p_name") %></td>
            <td><a href="BookingDetails.aspx?id=<%# Eval("id") %>">详情</a> <a href="BookingAudit.aspx?id=<%# Eval("id") %>">审核</a>
                <a href="/sadmin/Booking/BookingCancel.aspx?id=<%# Eval("id") %>" onclick="return confirm('确定取消并删除该预约？')">取消</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
