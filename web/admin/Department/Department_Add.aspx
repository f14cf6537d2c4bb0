<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Department_Add.aspx.cs" Inherits="admin_Department_Department_Add" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>添加机构</title></head>
<body>
    <form id="form1" runat="server">
        <p>上级机构编号 <asp:TextBox ID="txtParent" runat="server" />（空为顶级机构）</p>
        <p>机构名称 <asp:TextBox ID="txtd_name" runat="server" /></p>
        <p>备注 <asp:TextBox ID="txtd_note" runat="server" /></p>
        <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
