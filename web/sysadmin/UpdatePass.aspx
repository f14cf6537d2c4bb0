<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpdatePass.aspx.cs" Inherits="sysadmin_UpdatePass" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改登录账号和密码</title>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <form id="from1" runat="server">
        <h3>修改登录账号和密码</h3>
        <p>当前账号：<asp:TextBox ID="txtoldUser" runat="server" /><asp:RequiredFieldValidator ID="rfvQuestion" runat="server" ControlToValidate="txtoldUser" ErrorMessage="请填写当前账号" /></p>
        <p>当前密码：<asp:TextBox ID="txtoldPass" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="rfvtxtAnswer" runat="server" ControlToValidate="txtoldPass" ErrorMessage="请填写当前密码" /></p>
        <p>新账号：<asp:TextBox ID="txtt_user" runat="server" /><asp:RequiredFieldValidator ID="rfvt_user" runat="server" ControlToValidate="txtt_user" ErrorMessage="请填写新账号" />
            <asp:RegularExpressionValidator ID="revtxtu_user" runat="server" ControlToValidate="txtt_user" ValidationExpression="^\w+$" ErrorMessage="账号只能由字母、数字和下划线组成" /></p>
        <p>新密码：<asp:TextBox ID="txtt_pass" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="rfvt_pass" runat="server" ControlToValidate="txtt_pass" ErrorMessage="请填写新密码" /></p>
        <p>确认新密码：<asp:TextBox ID="txtt_pass2" runat="server" TextMode="Password" /><asp:CompareValidator ID="cbpass" runat="server" ControlToValidate="txtt_pass2" ControlToCompare="txtt_pass" ErrorMessage="两次密码不一致" /></p>
        <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
