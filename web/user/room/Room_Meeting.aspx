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
    <p>日期 <%= DefaultDate.ToString("yyyy-MM-dd") %>，会议时间 <%= startTime %> - <%= endTime %></p>
    <p><a href="/user/Booking/BookingTimeSelect.aspx?bdate=<%= DefaultDate.ToString("yyyy-MM-dd") %>">当天各会议室时段</a> · <a href="RoomManager.aspx">返回列表</a></p>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
