<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="NewHeader.ascx.cs" Inherits="sysadmin_NewHeader" %>
<div>
    <a href="/sadmin/Dashboard.aspx">首页</a> |
    <a href="/sysadmin/Equipment.aspx">设备</a> |
    <a href="/sysadmin/Booking.aspx">预约</a> |
    <a href="/sadmin/Booking/BookingNotAudit.aspx">待审核</a> |
    <a href="/sysadmin/EquipmentUse.aspx">使用记录</a> |
    <a href="/sysadmin/EquipmentUseCreate.aspx">分配使用时间</a> |
    <a href="/sysadmin/Equipment/UseStatistics.aspx">使用统计</a> |
    <a href="/sadmin/Equipment/Equipment_UseSearch.aspx">使用时长</a> |
    <a href="/sadmin/Booking/Project.aspx">课题</a> |
    <a href="/sysadmin/User.aspx">用户</a> |
    <a href="/sadmin/User/UserQuery.aspx">查找用户</a> |
    <a href="/sadmin/User/Admin.aspx">管理员</a> |
    <a href="/sysadmin/UpdatePass.aspx">修改密码</a> |
    <a href="/sadmin/Question.aspx">密保问题</a> |
    <a href="/sadmin/SysLogin.aspx?e=1">退出</a>
</div>
<hr />
