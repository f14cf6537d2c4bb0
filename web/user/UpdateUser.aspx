<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UpdateUser.aspx.cs" Inherits="user_UpdateUser" %>
<%@ Register Src="~/user/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>个人资料</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <form id="from1" runat="server">
        <p>姓名：<asp:TextBox ID="txtu_name" runat="server" />
            <asp:RequiredFieldValidator ID="rfvu_name" runat="server" ControlToValidate="txtu_name" ErrorMessage="请填写姓名" Display="Dynamic" /></p>
        <p>手机：<asp:TextBox ID="txtu_phone" runat="server" />
            <asp:RequiredFieldValidator ID="rfvu_phone" runat="server" ControlToValidate="txtu_phone" ErrorMessage="请填写手机号码" Display="Dynamic" /></p>
        <p>性别：<asp:DropDownList ID="chku_sex" runat="server">
                <asp:ListItem Value=""></asp:ListItem>
                <asp:ListItem>男</asp:ListItem>
                <asp:ListItem>女</asp:ListItem>
            </asp:DropDownList></p>
        <p>备注：<asp:TextBox ID="txtu_note" runat="server" TextMode="MultiLine" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></p>
    </form>
</body>
</html>
