<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MeetingDetails.aspx.cs" Inherits="user_Meeting_MeetingDetails" %>
<%@ Register Src="~/user/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>会议详情</title>
</head>
<body>
    <h1>会议详情</h1>
    <asp:Panel ID="Panel1" runat="server" Visible="false">
        <a href="MeetingEdit.aspx?id=<%= HttpUtility.UrlEncode(Request["id"]) %>">编辑会议</a> ·
        <a href="Meeting_Cancel.aspx?id=<%= HttpUtility.UrlEncode(Request["id"]) %>" onclick="return confirm('确定取消该会议？')">取消会议</a>
    </asp:Panel>
    <p>会议名称：<asp:Label ID="txtMeetingName" runat="server" /></p>
    <p>时间：<asp:Label ID="txtstart" runat="server" /> 至 <asp:Label ID="txtend" runat="server" /></p>
    <p>说明：<asp:Label ID="txtb_note" runat="server" /></p>
    <p>发起人：<asp:Literal ID="litCreate" runat="server" /></p>
    <p>参会人员：<asp:Repeater ID="rptMe" runat="server"><ItemTemplate><span class="emp" id="<%# Eval("ee_id") %>"><%# Eval("ee_name") %></span> </ItemTemplate></asp:Repeater></p>
    <p>外部人员：<asp:Repeater ID="rptEP" runat="server"><ItemTemplate><span class="ep" id="<%# Eval("mep_depid") %>"><%# Eval("dep_name") %>（<%# Eval("cy_name") %>）</span> </ItemTemplate></asp:Repeater></p>
    <h2>会议室</h2>
    <p>名称：<asp:Label ID="txtr_name" runat="server" /> 面积：<asp:Label ID="txtr_size" runat="server" /> 可容纳：<asp:Label ID="txtr_maxNumber" runat="server" />人</p>
    <p>位置：<asp:Label ID="txtr_position" runat="server" /> 介绍：<asp:Label ID="txtr_note" runat="server" /></p>
    <p>设备：<asp:Repeater ID="rptEquipment" runat="server"><ItemTemplate>[<%# Eval("rr_name") %>] </ItemTemplate></asp:Repeater></p>
    <p><asp:Image ID="imgr_photo" runat="server" AlternateText="" /></p>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
