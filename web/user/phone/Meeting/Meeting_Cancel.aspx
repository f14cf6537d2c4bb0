<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Meeting_Cancel.aspx.cs" Inherits="phone_Meeting_Meeting_Cancel" %>
<%@ Register Src="~/user/phone/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/user/phone/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width" />
    <title>取消会议</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <asp:Literal ID="litIcon" runat="server" />
    <p><asp:Literal ID="litContent" runat="server" /></p>
    <p><a href="MyCreateMeeting.aspx">我发起的会议</a></p>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
