<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="MyFooter.ascx.cs" Inherits="phone_MyFooter" %>
<p><small>会议室预约 · 手机版</small></p>
