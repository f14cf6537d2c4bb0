<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SysLogin.aspx.cs" Inherits="SysLogin" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>设备预约管理登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <h3>设备预约管理登录</h3>
        <p>用户名：<asp:TextBox ID="txtUser" runat="server" /></p>
        <p>密码：<asp:TextBox ID="txtPass" runat="server" TextMode="Password" /></p>
        <p>验证码：<asp:TextBox ID="txtValid" runat="server" autocomplete="off" />
            <img src="/ValidateCode.aspx" alt="验证码" onclick="this.src='/ValidateCode.aspx?'+Math.random()" /></p>
        <asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" />
    </form>
</body>
</html>
