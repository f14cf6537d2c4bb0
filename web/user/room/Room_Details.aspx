<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Room_Details.aspx.cs" Inherits="user_room_Room_Details" %>
<%@ Register Src="~/user/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>会议室详情</title>
</head>
<body>
    <h1>会议室详情</h1>
    <p>名称：<asp:Label ID="txtr_name" runat="server" /> <asp:Label ID="labdisable" runat="server" Text="[已禁用]" /> <asp:Label ID="labbespeak" runat="server" Text="[专员预约]" /></p>
    <p>面积：<asp:Label ID="txtr_size" runat="server" /> 可容纳：<asp:Label ID="txtr_maxNumber" runat="server" />人</p>
    <p>位置：<asp:Label ID="txtr_position" runat="server" /> 介绍：<asp:Label ID="txtr_note" runat="server" /></p>
    <p>设备：<asp:Repeater ID="rptEquipment" runat="server"><ItemTemplate>[<%# Eval("rr_name") %>] </ItemTemplate></asp:Repeater></p>
    <p><asp:Image ID="imgr_photo" runat="server" AlternateText="" /></p>
    <p><a href="Room_Manager.aspx?id=<%= model.r_id %>">编辑</a> · <a href="Room_Meeting.aspx?id=<%= model.r_id %>">会议</a> · <a href="RoomManager.aspx">返回列表</a></p>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
