<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BKLogin.aspx.cs" Inherits="BKLogin" %>
<%@ Register Src="~/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>设备预约 - 用户登录</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <form id="from1" runat="server">
        <p>用户名：<asp:TextBox ID="txtUser" runat="server" />
            <asp:RequiredFieldValidator ID="rfvtxtUser" runat="server" ControlToValidate="txtUser" ErrorMessage="请填写用户名" Display="Dynamic" EnableClientScript="false" /></p>
        <p>密　码：<asp:TextBox ID="txtPass" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="rfvtxtPass" runat="server" ControlToValidate="txtPass" ErrorMessage="请填写密码" Display="Dynamic" EnableClientScript="false" /></p>
        <p>验证码：<asp:TextBox ID="txtValid" runat="server" MaxLength="4" />
            <img src="/ValidateCode.aspx" alt="验证码" title="看不清？换一张" onclick="this.src='/ValidateCode.aspx?'+Math.random()" />
            <asp:RequiredFieldValidator ID="rfvPass" runat="server" ControlToValidate="txtValid" ErrorMessage="请填写验证码" Display="Dynamic" EnableClientScript="false" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="登录" OnClick="btnSubmit_Click" /></p>
    </form>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
