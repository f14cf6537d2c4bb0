<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RPComplete.aspx.cs" Inherits="regsiter_RPComplete" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>找回密码</title>
</head>
<body>
    <p>密码已重置，请用新账号和密码登录。</p>
    <p><a href="../admin/SysLogin.aspx">管理员登录</a></p>
</body>
</html>
