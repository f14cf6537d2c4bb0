<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BookingTip.aspx.cs" Inherits="user_phone_Booking_BookingTip" %>
<%@ Register Src="~/user/phone/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/user/phone/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width" />
    <title>预约结果</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <asp:Literal ID="litIcon" runat="server" />
    <p><asp:Literal ID="litContent" runat="server" /></p>
    <p><asp:HyperLink ID="hlBack" runat="server" Visible="false" Text="查看会议室今日安排" /></p>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
