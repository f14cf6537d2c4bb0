<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="_Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>员工登录</title>
</head>
<body>
    <form id="form1" runat="server">
        <h1>会议室预约：员工登录</h1>
        <p>用户名 <asp:TextBox ID="txtUser" runat="server" /></p>
        <p>密码 <asp:TextBox ID="txtPass" runat="server" TextMode="Password" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="登录" OnClick="btnSubmit_Click" /> <a href="/user/phone/Login.aspx">手机版</a></p>
    </form>
</body>
</html>
