<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Room_Meeting.aspx.cs" Inherits="admin_Room_Room_Meeting" %>
<%@ Register Src="~/admin/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会议室日程</title></head>
<body>
    <h1>会议室日程 <%= DefaultDate.ToString("yyyy-MM-dd") %> 起七天</h1>
    <p>可预约时间 <%= startTime %> - <%= endTime %> |
        <a href="?id=<%= DefaultRoom %>&amp;ddate=<%= DefaultDate.AddDays(-7).ToString("yyyy-MM-dd") %>">上一周</a> |
        <a href="?id=<%= DefaultRoom %>&amp;ddate=<%= DefaultDate.AddDays(7).ToString("yyyy-MM-dd") %>">下一周</a></p>
    <table border="1">
        <tr><th>会议</th><th>预约人</th><th>开始</th><th>结束</th></tr>
        <% foreach (System.Data.DataRow r in new EB_BLL.SOLLAZO_Room_BLL().GetRoomUse(new Guid(DefaultRoom), DefaultDate.Date, DefaultDate.Date.AddDays(7)).Select("", "m_startDate")) { %>
        <tr><td><%: r["m_MeetingName"] %></td><td><%: r["ee_name"] %></td><td><%= ((DateTime)r["m_startDate"]).ToString("yyyy-MM-dd HH:mm") %></td><td><%= ((DateTime)r["m_endDate"]).ToString("yyyy-MM-dd HH:mm") %></td></tr>
        <% } %>
    </table>
    <p><a href="Room.aspx">返回</a></p>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
