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
    <p>会议时间 <%= startTime %> - <%= endTime %></p>
    <p><a href="Meeting_MyList.aspx">我的会议列表</a> · <a href="/user/Booking/BookingTimeSelect.aspx">会议室空闲时段</a></p>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
