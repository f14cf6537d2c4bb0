<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Meeting_My.aspx.cs" Inherits="user_Meeting_Meeting_My" %>
<%@ Register Src="~/user/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>我的会议</title>
</head>
<body>
    <h1>我的会议</h1>
    <% DateTime d; if (!DateTime.TryParse(Request["ddate"], out d)) { d = DateTime.Today; } %>
    <p>会议时间 <%= startTime %> - <%= endTime %> | <%= d.ToString("yyyy-MM-dd") %> 起七天 |
        <a href="?ddate=<%= d.AddDays(-7).ToString("yyyy-MM-dd") %>">上一周</a> |
        <a href="?ddate=<%= d.AddDays(7).ToString("yyyy-MM-dd") %>">下一周</a></p>
    <table border="1">
        <tr><th>会议</th><th>会议室</th><th>预约人</th><th>开始</th><th>结束</th></tr>
        <% foreach (System.Data.DataRow r in new EB_BLL.SOLLAZO_Meeting_BLL().GetEmployeeMeeting(EB_BLL.SOLLAZO_Employee_BLL.GetLoginKey(), d.Date, d.Date.AddDays(7)).Rows) { %>
        <tr><td><a href="/user/Meeting/MeetingDetails.aspx?id=<%= r["m_id"] %>"><%: r["m_MeetingName"] %></a></td><td><%: r["r_name"] %></td><td><%: r["ee_name"] %></td><td><%= ((DateTime)r["m_startDate"]).ToString("yyyy-MM-dd HH:mm") %></td><td><%= ((DateTime)r["m_endDate"]).ToString("yyyy-MM-dd HH:mm") %></td></tr>
        <% } %>
    </table>
    <p><a href="Meeting_MyList.aspx">我的会议列表</a> · <a href="/user/Booking/BookingTimeSelect.aspx">会议室空闲时段</a></p>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
