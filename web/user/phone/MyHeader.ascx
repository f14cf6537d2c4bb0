<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="MyHeader.ascx.cs" Inherits="phone_MyHeader" %>
<p><a href="/user/phone/Home.aspx">首页</a> | <a href="/user/phone/booking/RoomSelect.aspx">预约会议室</a> | <a href="/user/phone/My.aspx">我的</a></p>
