<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="weixin_Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width, initial-scale=1" />
    <title>设备预约 - 登录</title>
</head>
<body>
    <form id="form" runat="server">
        <h2>设备预约</h2>
        <p>用户名：<asp:TextBox ID="txtUser" runat="server" /></p>
        <p>密　码：<asp:TextBox ID="txtPass" runat="server" TextMode="Password" /></p>
        <p><asp:CheckBox ID="cbLogin" runat="server" Text="下次自动登录" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="登录" OnClick="btnSubmit_Click" /></p>
    </form>
</body>
</html>
