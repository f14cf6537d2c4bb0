<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Home.aspx.cs" Inherits="user_phone_Home" %>
<%@ Register Src="~/user/phone/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/user/phone/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width" />
    <title>首页</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <p>会议时间 <%= startTime %> - <%= endTime %></p>
    <h2>我参加的会议（近4天）</h2>
    <ul><asp:Repeater ID="rptMyPartakeMeeting" runat="server"><ItemTemplate>
        <li><a href="Meeting/MeetingDetails.aspx?id=<%# Eval("m_id") %>"><%# Eval("m_MeetingName") %></a> <%# Eval("m_startDate", "{0:MM-dd HH:mm}") %>-<%# Eval("m_endDate", "{0:HH:mm}") %> <%# Eval("r_name") %></li>
    </ItemTemplate></asp:Repeater></ul>
    <h2>我发起的会议（近4天）</h2>
    <ul><asp:Repeater ID="rptCreateMeeting" runat="server"><ItemTemplate>
        <li><a href="Meeting/MeetingDetails.aspx?id=<%# Eval("m_id") %>"><%# Eval("m_MeetingName") %></a> <%# Eval("m_startDate", "{0:MM-dd HH:mm}") %>-<%# Eval("m_endDate", "{0:HH:mm}") %> <%# Eval("r_name") %></li>
    </ItemTemplate></asp:Repeater></ul>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
