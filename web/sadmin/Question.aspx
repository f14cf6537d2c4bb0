<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Question.aspx.cs" Inherits="sadmin_Question" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>找回密码提问</title>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <form id="from1" runat="server">
        <h3>找回密码提问与回答</h3>
        <p>当前提问：<asp:Label ID="litOldQuestion" runat="server" /></p>
        <p>当前回答：<asp:TextBox ID="txtOldAnswer" runat="server" /></p>
        <p>新提问：<asp:TextBox ID="txtNewQuestion" runat="server" /><asp:RequiredFieldValidator ID="rfvNewQuestion" runat="server" ControlToValidate="txtNewQuestion" ErrorMessage="请填写新提问" /></p>
        <p>新回答：<asp:TextBox ID="txtNewAnswer" runat="server" /><asp:RequiredFieldValidator ID="rfvNewAnswer" runat="server" ControlToValidate="txtNewAnswer" ErrorMessage="请填写新回答" /></p>
        <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
