<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RoomSelect.aspx.cs" Inherits="user_phone_booking_RoomSelect" %>
<%@ Register Src="~/user/phone/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/user/phone/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width" />
    <title>选择会议室</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <h1>选择会议室</h1>
    <ul><asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <li><%# Eval("r_name") %>（可容纳<%# Eval("r_maxNumber") %>人，<%# Eval("r_position") %>）<%# (bool)Eval("r_bespeak") ? "[专员]" : "" %>
            <a href="RoomMeeting.aspx?id=<%# Eval("r_id") %>">今日安排</a> <a href="Booking.aspx?room=<%# Eval("r_id") %>">预约</a></li>
    </ItemTemplate></asp:Repeater></ul>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
