<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DeleteComplete.aspx.cs" Inherits="weixin_DeleteComplete" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>删除成功</title>
</head>
<body>
    <p>该预约已删除。</p>
    <p><a href="Booking.aspx">返回我的预约</a> | <a href="EquipmentSelect.aspx">预约设备</a></p>
</body>
</html>
