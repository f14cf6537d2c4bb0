<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../../Booking/CanNotBooking.aspx.cs" Inherits="user_Booking_CanNotBooking" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width" />
    <title>无法预订</title>
</head>
<body>
    <p>对不起，您不能预订该会议室：<%= HttpUtility.HtmlEncode(Request["msg"]) %></p>
    <p><a href="RoomSelect.aspx">返回</a></p>
</body>
</html>
