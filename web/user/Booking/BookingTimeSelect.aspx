<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BookingTimeSelect.aspx.cs" Inherits="user_Booking_BookingTimeSelect" %>
<%@ Register Src="~/user/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>会议室空闲时段</title>
    <style>td.tp { background: #f99; } td.mavailab { background: #9e9; cursor: pointer; }</style>
</head>
<body>
    <h1>会议室空闲时段</h1>
    <form method="get">
        日期 <input name="bdate" type="date" value="<%= bdate.ToString("yyyy-MM-dd") %>" />
        人数 <input name="minNumber" size="4" value="<%= HttpUtility.HtmlEncode(Request["minNumber"]) %>" /> 至 <input name="maxNumber" size="4" value="<%= HttpUtility.HtmlEncode(Request["maxNumber"]) %>" />
        设备 <select name="usertype" multiple="multiple"><%= bindEquipment() %></select>
        <button type="submit">查询</button>
    </form>
    <p>绿色为空闲时段（单击预约），红色为已有会议（双击查看）。</p>
    <asp:Literal ID="litRoomContent" runat="server" />
    <uc:MyFooter ID="MyFooter1" runat="server" />
    <script>
        function sm(id) { location.href = '/user/Meeting/MeetingDetails.aspx?id=' + id; }
        document.getElementById('meetingRoomsTable').onclick = function (e) {
            if (e.target.className.indexOf('mavailab') >= 0)
                location.href = '/user/phone/booking/Booking.aspx?room=' + e.target.parentNode.getAttribute('data-room-id');
        };
    </script>
</body>
</html>
