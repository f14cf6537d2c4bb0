<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="MyHeader.ascx.cs" Inherits="MyHeader" %>
<h1>设备预约系统</h1>
