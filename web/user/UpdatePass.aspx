<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpdatePass.aspx.cs" Inherits="user_UpdatePass" %>
<%@ Register Src="~/user/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改密码</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <form id="from1" runat="server">
        <p>用户名：<asp:TextBox ID="txtu_user" runat="server" />
            <asp:RequiredFieldValidator ID="rfvu_user" runat="server" ControlToValidate="txtu_user" ErrorMessage="请填写用户名" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="revtxtu_user" runat="server" ControlToValidate="txtu_user" ValidationExpression="\w{1,50}" ErrorMessage="用户名只能由字母、数字和下划线组成" Display="Dynamic" /></p>
        <p>新密码：<asp:TextBox ID="txtu_pass" runat="server" TextMode="Password" />
            <asp:RequiredFieldValidator ID="rfvu_pass" runat="server" ControlToValidate="txtu_pass" ErrorMessage="请填写密码" Display="Dynamic" /></p>
        <p>确认密码：<asp:TextBox ID="txtu_pass2" runat="server" TextMode="Password" />
            <asp:CompareValidator ID="cbpass" runat="server" ControlToValidate="txtu_pass2" ControlToCompare="txtu_pass" ErrorMessage="两次输入的密码不一致" Display="Dynamic" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmiu_Click" /></p>
    </form>
</body>
</html>
