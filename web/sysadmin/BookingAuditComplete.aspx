<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BookingAuditComplete.aspx.cs" Inherits="sysadmin_BookingAuditComplete" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>审核结果</title>
</head>
<body>
    <uc:NewHeader ID="MyHeader" runat="server" />
    <h3><asp:Literal ID="litTitle" runat="server" /></h3>
    <p><asp:Literal ID="litContent" runat="server" /></p>
    <p><a href="Booking.aspx">返回预约列表</a></p>
</body>
</html>
