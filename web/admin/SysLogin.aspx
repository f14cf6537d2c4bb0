<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SysLogin.aspx.cs" Inherits="admin_SysLogin" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>系统管理员登录</title></head>
<body>
    <form id="form1" runat="server">
        <h1>系统管理员登录</h1>
        <p>用户名 <asp:TextBox ID="txtUser" runat="server" /></p>
        <p>密码 <asp:TextBox ID="txtPass" runat="server" TextMode="Password" /></p>
        <p>验证码 <asp:TextBox ID="txtValid" runat="server" />
            <img src="/ValidateCode.aspx" alt="验证码" onclick="this.src='/ValidateCode.aspx?'+Math.random()" /></p>
        <asp:Button ID="btnLogin" runat="server" Text="登录" OnClick="btnLogin_Click" />
    </form>
</body>
</html>
