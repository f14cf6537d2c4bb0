<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Room_Meeting.aspx.cs" Inherits="user_room_Room_Meeting" %>
<%@ Register Src="~/user/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>会议室会议</title>
</head>
<body>
    <h1>会议室 <%= HttpUtility.HtmlEncode(rModel.r_name) %> 的会议</h1>
    <p>日期 <%= DefaultDate.ToString("yyyy-MM-dd") %> 起七天，会议时间 <%= startTime %> - <%= endTime %> |
        <a href="?id=<%= DefaultRoom %>&amp;ddate=<%= DefaultDate.AddDays(-7).ToString("yyyy-MM-dd") %>">上一周</a> |
        <a href="?id=<%= DefaultRoom %>&amp;ddate=<%= DefaultDate.AddDays(7).ToString("yyyy-MM-dd") %>">下一周</a></p>
    <table border="1">
        <tr><th>会议</th><th>预约人</th><th>开始</th><th>结束</th></tr>
        <% foreach (System.Data.DataRow r in new EB_BLL.SOLLAZO_Room_BLL().GetRoomUse(rModel.r_id, DefaultDate.Date, DefaultDate.Date.AddDays(7)).Select("", "m_startDate")) { %>
        <tr><td><%: r["m_MeetingName"] %></td><td><%: r["ee_name"] %></td><td><%= ((DateTime)r["m_startDate"]).ToString("yyyy-MM-dd HH:mm") %></td><td><%= ((DateTime)r["m_endDate"]).ToString("yyyy-MM-dd HH:mm") %></td></tr>
        <% } %>
    </table>
    <p><a href="/user/Booking/BookingTimeSelect.aspx?bdate=<%= DefaultDate.ToString("yyyy-MM-dd") %>">当天各会议室时段</a> · <a href="RoomManager.aspx">返回列表</a></p>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
