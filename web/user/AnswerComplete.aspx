<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AnswerComplete.aspx.cs" Inherits="user_AnswerComplete" %>
<%@ Register Src="~/user/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>测试结果</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader" runat="server" />
    <p>答对：<asp:Literal ID="litCorrect" runat="server" /> 题，答错：<asp:Literal ID="litError" runat="server" /> 题。</p>
    <p><a href="CreateBooking.aspx?be=<%= eid %>">预约该设备</a></p>
</body>
</html>
