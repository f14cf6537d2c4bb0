<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MyCreateMeeting.aspx.cs" Inherits="user_phone_Meeting_MyCreateMeeting" %>
<%@ Register Src="~/user/phone/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/user/phone/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width" />
    <title>我发起的会议</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <h1>我发起的会议</h1>
    <ul><asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <li><a href="MeetingDetails.aspx?id=<%# Eval("m_id") %>"><%# Eval("m_MeetingName") %></a> <%# Eval("m_startDate", "{0:yyyy-MM-dd HH:mm}") %>-<%# Eval("m_endDate", "{0:HH:mm}") %> <%# Eval("r_name") %></li>
    </ItemTemplate></asp:Repeater></ul>
    <asp:Literal ID="litPage" runat="server" />
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
