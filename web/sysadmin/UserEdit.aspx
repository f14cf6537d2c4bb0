<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserEdit.aspx.cs" Inherits="sysadmin_UserEdit" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>编辑用户</title>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <form id="from1" runat="server">
        <h3>编辑用户</h3>
        <p>姓名：<asp:TextBox ID="txtu_name" runat="server" /><asp:RequiredFieldValidator ID="rfvu_name" runat="server" ControlToValidate="txtu_name" ErrorMessage="请填写姓名" /></p>
        <p>手机：<asp:TextBox ID="txtu_phone" runat="server" /><asp:RequiredFieldValidator ID="rfvu_phone" runat="server" ControlToValidate="txtu_phone" ErrorMessage="请填写手机号码" /></p>
        <p>性别：<asp:DropDownList ID="chku_sex" runat="server"><asp:ListItem Text="" Value="" /><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList></p>
        <p><asp:CheckBox ID="chku_islogin" runat="server" Text="允许登录" /></p>
        <p>备注：<asp:TextBox ID="txtu_note" runat="server" TextMode="MultiLine" /></p>
        <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
