<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Equipment_Edit.aspx.cs" Inherits="sys_Equipment_Equipment_Edit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>编辑设备</title></head>
<body>
    <form id="form1" runat="server">
        <p>设备名称 <asp:TextBox ID="txte_name" runat="server" /></p>
        <p>说明 <asp:TextBox ID="txte_note" runat="server" /></p>
        <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
</body>
</html>
