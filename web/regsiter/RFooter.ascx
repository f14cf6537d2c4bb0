<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="RFooter.ascx.cs" Inherits="regsiter_RFooter" %>
<p>EB 预约系统</p>
