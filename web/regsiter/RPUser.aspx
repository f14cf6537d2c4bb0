<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RPUser.aspx.cs" Inherits="RetrievePass_RPUser" %>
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
        <p>管理员手机号码 <asp:TextBox ID="txtPhone" runat="server" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="下一步" OnClick="btnSubmit_Click" /></p>
    </form>
</body>
</html>
