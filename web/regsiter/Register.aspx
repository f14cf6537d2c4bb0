<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Register.aspx.cs" Inherits="Galsalor.Register" %>
<%@ Register Src="RHead.ascx" TagPrefix="uc" TagName="RHead" %>
<%@ Register Src="RFooter.ascx" TagPrefix="uc" TagName="RFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>产品注册</title>
</head>
<body>
    <form id="from1" runat="server">
        <uc:RHead ID="RHead" runat="server" />
        <p>单位名称 <asp:TextBox ID="TxtCustName" runat="server" /></p>
        <p>联系人 <asp:TextBox ID="TxtContacts" runat="server" /></p>
        <p>QQ <asp:TextBox ID="TxtQQ" runat="server" /></p>
        <p>手机号码 <asp:TextBox ID="TxtTelePhone" runat="server" /></p>
        <p>邮箱 <asp:TextBox ID="TxtEmail" runat="server" /></p>
        <p>管理员账号 <asp:TextBox ID="txtt_user" runat="server" /></p>
        <p>密码 <asp:TextBox ID="txtt_pass" runat="server" TextMode="Password" /></p>
        <p>密码提问 <asp:TextBox ID="txtNewQuestion" runat="server" /></p>
        <p>密码回答 <asp:TextBox ID="txtNewAnswer" runat="server" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="注册" OnClick="btnSubmit_Click" /></p>
        <uc:RFooter ID="RFooter" runat="server" />
    </form>
</body>
</html>
