<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BookingCancel.aspx.cs" Inherits="sadmin_Booking_BookingCancel" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>取消预约</title>
</head>
<body>
    <uc:NewHeader ID="MyHeader" runat="server" />
    <h3><asp:Literal ID="litTitle" runat="server" /></h3>
    <p><asp:Literal ID="litContent" runat="server" /></p>
    <p><a href="/sysadmin/Booking.aspx">返回预约列表</a></p>
</body>
</html>
