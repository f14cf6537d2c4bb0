<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RetrievePass.aspx.cs" Inherits="regsiter_RetrievePass" %>
<%@ Register Src="RHead.ascx" TagPrefix="uc" TagName="RHead" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>找回密码</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:RHead ID="RHead" runat="server" />
        <p>新账号 <asp:TextBox ID="txtt_user" runat="server" /></p>
        <p>新密码 <asp:TextBox ID="txtt_pass" runat="server" TextMode="Password" /></p>
        <p><asp:Button ID="btnUpdate" runat="server" Text="保存" OnClick="btnUpdate_Click" /></p>
    </form>
</body>
</html>
