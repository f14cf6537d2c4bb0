<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="NewFooter.ascx.cs" Inherits="sadmin_NewFooter" %>
<hr />
<div>设备预约管理</div>
