<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AppStart.aspx.cs" Inherits="AppStart" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>AppStart</title>
</head>
<body>
    <p>started</p>
</body>
</html>
