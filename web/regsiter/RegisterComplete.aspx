<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RegisterComplete.aspx.cs" Inherits="regsiter_RegisterComplete" %>
<%@ Register Src="RHead.ascx" TagPrefix="uc" TagName="RHead" %>
<%@ Register Src="RFooter.ascx" TagPrefix="uc" TagName="RFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>授权状态</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:RHead ID="RHead" runat="server" />
        <p>机器码：<asp:Literal ID="LitMAC" runat="server" /></p>
        <p>授权状态：<asp:Literal ID="LitMsg" runat="server" /></p>
        <uc:RFooter ID="RFooter" runat="server" />
    </form>
</body>
</html>
