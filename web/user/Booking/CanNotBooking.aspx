<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CanNotBooking.aspx.cs" Inherits="user_Booking_CanNotBooking" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>无法预订</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>对不起，您选择的时间段没有可以预订的会议室。</p>
        <p><a href="javascript:history.back()">返回</a></p>
    </form>
</body>
</html>
