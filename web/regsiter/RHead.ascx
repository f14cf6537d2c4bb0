<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RHead.ascx.cs" Inherits="regsiter_RHead" %>
<p><a href="Register.aspx">产品注册</a> | <a href="RegisterComplete.aspx">授权状态</a> | <a href="RPUser.aspx">找回密码</a></p>
