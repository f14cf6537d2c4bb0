<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>没有权限</title>
</head>
<body>
    <p>对不起，您没有权限进行此操作。</p>
    <p><a href="/user/Home.aspx">返回员工中心</a></p>
</body>
</html>
