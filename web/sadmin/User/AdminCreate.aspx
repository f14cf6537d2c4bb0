<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdminCreate.aspx.cs" Inherits="sadmin_User_AdminCreate" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>新建管理员</title>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <form id="from1" runat="server">
        <h3>新建管理员</h3>
        <p>姓名：<asp:TextBox ID="txtu_name" runat="server" /><asp:RequiredFieldValidator ID="rfvu_name" runat="server" ControlToValidate="txtu_name" ErrorMessage="请填写姓名" /></p>
        <p>登录账号：<asp:TextBox ID="txtu_user" runat="server" /><asp:RequiredFieldValidator ID="rfvu_user" runat="server" ControlToValidate="txtu_user" ErrorMessage="请填写账号" />
            <asp:RegularExpressionValidator ID="revtxtu_user" runat="server" ControlToValidate="txtu_user" ValidationExpression="^\w+$" ErrorMessage="账号只能由字母、数字和下划线组成" /></p>
        <p>密码：<asp:TextBox ID="txtu_pass" runat="server" TextMode="Password" /><asp:RequiredFieldValidator ID="rfvu_pass" runat="server" ControlToValidate="txtu_pass" ErrorMessage="请填写密码" /></p>
        <p>确认密码：<asp:TextBox ID="txtu_pass2" runat="server" TextMode="Password" /><asp:CompareValidator ID="cbpass" runat="server" ControlToValidate="txtu_pass2" ControlToCompare="txtu_pass" ErrorMessage="两次密码不一致" /></p>
        <p>手机：<asp:TextBox ID="txtu_phone" runat="server" /><asp:RequiredFieldValidator ID="rfvu_phone" runat="server" ControlToValidate="txtu_phone" ErrorMessage="请填写手机号码" /></p>
        <p>备注：<asp:TextBox ID="txtu_note" runat="server" TextMode="MultiLine" /></p>
        <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
