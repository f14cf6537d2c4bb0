<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RPReply.aspx.cs" Inherits="regsiter_RPReply" %>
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
        <p>密码提问：<asp:Literal ID="litOldQuestion" runat="server" /></p>
        <p>回答 <asp:TextBox ID="txtOldAnswer" runat="server" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="下一步" OnClick="btnSubmit_Click" /></p>
    </form>
</body>
</html>
