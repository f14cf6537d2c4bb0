<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="My.aspx.cs" Inherits="user_phone_My" %>
<%@ Register Src="~/user/phone/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/user/phone/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width" />
    <title>我的</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <ul>
        <li><a href="Meeting/MyCreateMeeting.aspx">我发起的会议</a></li>
        <li><a href="Meeting/MyPartakeMeeting.aspx">我参加的会议</a></li>
        <li><a href="/user/Employee/Employee_Edit.aspx">我的资料</a></li>
        <li><a href="/Default.aspx?e=u">退出登录</a></li>
    </ul>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
