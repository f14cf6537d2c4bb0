<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Employee_Edit.aspx.cs" Inherits="user_Employee_Employee_Edit" %>
<%@ Register Src="~/user/phone/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width" />
    <title>我的资料</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <form id="form1" runat="server">
        <p>姓名 <asp:TextBox ID="txtee_name" runat="server" /></p>
        <p>联系方式 <asp:TextBox ID="txtee_phone" runat="server" /></p>
        <p>用户名 <asp:TextBox ID="txtee_user" runat="server" /></p>
        <p>密码 <asp:TextBox ID="txtee_pass" runat="server" TextMode="Password" />（不修改请留空）</p>
        <p>职务 <asp:TextBox ID="txtjob" runat="server" /></p>
        <p>邮箱 <asp:TextBox ID="txtEmail" runat="server" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></p>
    </form>
</body>
</html>
