<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="MyHeader.ascx.cs" Inherits="user_MyHeader" %>
<p>
    <a href="/user/Main.aspx">我的预约</a> | <a href="/user/EquipmentSelect.aspx">预约设备</a> |
    <a href="/user/MyTestAnswer.aspx">我的测试</a> | <a href="/user/UpdateUser.aspx">个人资料</a> |
    <a href="/user/UpdatePass.aspx">修改密码</a> | 用户：<asp:Literal ID="litUser" runat="server" /> |
    <a href="/BKLogin.aspx?e=u">退出</a>
</p>
