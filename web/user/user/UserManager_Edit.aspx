<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserManager_Edit.aspx.cs" Inherits="user_user_UserManager_Edit" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>编辑员工</title>
    <script src="/user/eb.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <div>部门 <div id="tree"></div></div>
        <p>角色 <asp:RadioButton ID="rbManger" runat="server" GroupName="role" Text="管理员" Enabled="false" /> <asp:RadioButton ID="rbDepart" runat="server" GroupName="role" Text="部门主管" Enabled="false" />
            <asp:RadioButton ID="rbUser" runat="server" GroupName="role" Text="普通员工" Enabled="false" /> <asp:CheckBox ID="cbLogin" runat="server" Text="禁止登录" Enabled="false" /></p>
        <p>姓名 <asp:TextBox ID="txtee_name" runat="server" /> 联系方式 <asp:TextBox ID="txtee_phone" runat="server" /></p>
        <p>用户名 <asp:TextBox ID="txtee_user" runat="server" /> 密码 <asp:TextBox ID="txtee_pass" runat="server" TextMode="Password" />（不修改请留空）</p>
        <p>职务 <asp:TextBox ID="txtjob" runat="server" /> 邮箱 <asp:TextBox ID="txtEmail" runat="server" /></p>
        <p>备注 <asp:TextBox ID="txtee_note" runat="server" /> <asp:CheckBox ID="cbZhuanyuan" runat="server" Text="会议室专员" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></p>
    </form>
    <script>tree('tree', <%= BuilderTree() %>, 'checkbox', 'depart');</script>
</body>
</html>
