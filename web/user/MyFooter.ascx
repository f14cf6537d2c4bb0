<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="MyFooter.ascx.cs" Inherits="user_MyFooter" %>
<p><a href="/user/Home.aspx">员工中心</a> · <a href="/Default.aspx?e=u">退出登录</a></p>
