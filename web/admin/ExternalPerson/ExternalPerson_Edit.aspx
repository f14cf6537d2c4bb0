<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExternalPerson_Edit.aspx.cs" Inherits="admin_ExternalPerson_ExternalPerson_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>编辑外部人员</title></head>
<body>
    <form id="form1" runat="server">
        <p>所属单位 <asp:DropDownList ID="ddldep_did" runat="server" /></p>
        <p>姓名 <asp:TextBox ID="txtdep_name" runat="server" /></p>
        <p>手机号码 <asp:TextBox ID="txtdep_phone" runat="server" /></p>
        <p>邮箱 <asp:TextBox ID="txtdep_email" runat="server" /></p>
        <p>单位名称 <asp:TextBox ID="txtdep_company" runat="server" /></p>
        <p>职位 <asp:TextBox ID="txtdep_job" runat="server" /></p>
        <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
