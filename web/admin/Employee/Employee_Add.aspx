<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="Employee_Add.aspx.cs" Inherits="admin_Employee_Employee_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>添加职员</title><script src="/admin/admin.js"></script></head>
<body>
    <form id="form1" runat="server">
        <p>姓名 <asp:TextBox ID="txtee_name" runat="server" /></p>
        <p>电话 <asp:TextBox ID="txtee_phone" runat="server" /></p>
        <p>邮箱 <asp:TextBox ID="txtEmail" runat="server" /></p>
        <p>职位 <asp:TextBox ID="txtjob" runat="server" /></p>
        <p>用户名 <asp:TextBox ID="txtee_user" runat="server" /></p>
        <p>密码 <asp:TextBox ID="txtee_pass" runat="server" TextMode="Password" /></p>
        <p>备注 <asp:TextBox ID="txtee_note" runat="server" /></p>
        <p><asp:CheckBox ID="cbZhuanyuan" runat="server" Text="会议室专员" /></p>
        <p>角色 <asp:RadioButton ID="rbManger" runat="server" GroupName="role" Text="管理员" />
            <asp:RadioButton ID="rbDepart" runat="server" GroupName="role" Text="部门主管" />
            <asp:RadioButton ID="rbUser" runat="server" GroupName="role" Text="普通用户" /></p>
        <p>所属机构</p>
        <div id="tree"></div>
        <script>document.getElementById('tree').innerHTML = tree(<%= BuilderTree() %>, 'checkbox');</script>
        <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
