<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>员工中心</title>
</head>
<body>
    <h1>会议室预约：员工中心</h1>
    <ul>
        <li><a href="/user/Booking/BookingTimeSelect.aspx">会议室空闲时段</a></li>
        <li><a href="/user/Meeting/Meeting_My.aspx">我的会议</a> · <a href="/user/Meeting/Meeting_MyList.aspx">我的会议列表</a></li>
        <li><a href="/user/room/RoomManager.aspx">会议室管理</a>（部门主管、管理员）</li>
        <li><a href="/user/user/UserManager.aspx">员工管理</a>（部门主管、管理员）</li>
        <li><a href="/user/phone/Home.aspx">手机版</a></li>
        <li><a href="/Default.aspx?e=u">退出登录</a></li>
    </ul>
</body>
</html>
