<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="user_phone_Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width" />
    <title>登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>会议室预约</h1>
        <p>用户名 <asp:TextBox ID="txtUser" runat="server" /></p>
        <p>密码 <asp:TextBox ID="txtPass" runat="server" TextMode="Password" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="登录" OnClick="btnSubmit_Click" /></p>
    </form>
</body>
</html>
