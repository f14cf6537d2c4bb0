<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_Edit.aspx.cs" Inherits="admin_Company_Company_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>编辑外部单位</title></head>
<body>
    <form id="form1" runat="server">
        <p>单位名称 <asp:TextBox ID="txtcy_name" runat="server" /></p>
        <p>地址 <asp:TextBox ID="txtcy_address" runat="server" /></p>
        <p>备注 <asp:TextBox ID="txtcy_note" runat="server" /></p>
        <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
