<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RoomMeeting.aspx.cs" Inherits="user_phone_booking_RoomMeeting" %>
<%@ Register Src="~/user/phone/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/user/phone/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width" />
    <title>会议室今日安排</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <h1><asp:Literal ID="litRoomName" runat="server" /> 今日安排</h1>
    <ul><asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <li><%# Eval("m_startDate", "{0:HH:mm}") %>-<%# Eval("m_endDate", "{0:HH:mm}") %> <a href="../Meeting/MeetingDetails.aspx?id=<%# Eval("m_id") %>"><%# Eval("m_MeetingName") %></a> <%# Eval("ee_name") %></li>
    </ItemTemplate></asp:Repeater></ul>
    <p><a href="Booking.aspx?room=<%= HttpUtility.UrlEncode(Request["id"]) %>">预约此会议室</a></p>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
