<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Home.aspx.cs" Inherits="admin_Home" %>
<%@ Register Src="~/admin/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会议室管理</title></head>
<body>
    <h1>会议室管理</h1>
    <p>可预约时间 <%= startTime %> - <%= endTime %></p>
    <h2>今天起四天内的会议</h2>
    <table border="1">
        <tr><th>会议</th><th>会议室</th><th>预约人</th><th>开始</th><th>结束</th></tr>
        <asp:Repeater ID="rptMeeting" runat="server"><ItemTemplate>
        <tr><td><%# Eval("m_MeetingName") %></td><td><%# Eval("r_name") %></td><td><%# Eval("ee_name") %></td>
            <td><%# Eval("m_startDate", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("m_endDate", "{0:yyyy-MM-dd HH:mm}") %></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <h2>会议室使用时长（小时）</h2>
    <div id="chart" style="min-height:<%= ch %>px"></div>
    <script>
        var n = [<%= RoomNames %>], v = [<%= RoomValues %>], h = '';
        for (var i = 0; i < n.length; i++) h += '<div>' + n[i] + ' <span style="display:inline-block;background:#69c;width:' + v[i] * 10 + 'px">&nbsp;</span> ' + v[i] + '</div>';
        document.getElementById('chart').innerHTML = h;
    </script>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
