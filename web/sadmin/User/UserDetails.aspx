<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserDetails.aspx.cs" Inherits="sysadmin_UserDetails" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>用户详情</title>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <h3>用户详情</h3>
    <p>账号：<asp:Label ID="labUser" runat="server" /></p>
    <p>姓名：<asp:Label ID="txtu_name" runat="server" /></p>
    <p>手机：<asp:Label ID="txtu_phone" runat="server" /></p>
    <p>性别：<asp:Label ID="chku_sex" runat="server" /></p>
    <p>登录：<asp:Label ID="chku_islogin" runat="server" /></p>
    <p>备注：<asp:Label ID="txtu_note" runat="server" /></p>
    <p><a href="/sysadmin/UserEdit.aspx?id=<%= UserID %>">编辑</a></p>
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
