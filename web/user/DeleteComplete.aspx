<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DeleteComplete.aspx.cs" Inherits="user_DeleteComplete" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>删除成功</title>
</head>
<body>
    <p>该预约已删除。</p>
    <p><a href="Main.aspx">返回我的预约</a></p>
</body>
</html>
