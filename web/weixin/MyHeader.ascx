<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="MyHeader.ascx.cs" Inherits="weixin_MyHeader" %>
<p><a href="/weixin/EquipmentSelect.aspx">预约设备</a> | <a href="/weixin/Booking.aspx">我的预约</a> | <a href="/weixin/Login.aspx?e=1">取消自动登录</a></p>
