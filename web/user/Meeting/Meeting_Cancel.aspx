<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Meeting_Cancel.aspx.cs" Inherits="user_Meeting_Meeting_Cancel" %>
<%@ Register Src="~/user/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>取消会议</title>
</head>
<body>
    <h1><asp:Literal ID="litTitle" runat="server" /></h1>
    <p><asp:Literal ID="litContent" runat="server" /></p>
    <p><a href="Meeting_MyList.aspx">我的会议列表</a></p>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
