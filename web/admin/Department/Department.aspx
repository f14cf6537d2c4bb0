<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Department.aspx.cs" Inherits="admin_Department_Department" %>
<%@ Register Src="~/admin/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>机构</title><script src="/admin/admin.js"></script>
    <script>
        function edit(id) { dlg('Department_Edit.aspx?id=' + id); }
        function add(index) { dlg('Department_Add.aspx?index=' + index); }
    </script>
</head>
<body>
    <h1>机构</h1>
    <p><a href="javascript:dlg('Department_Add.aspx')">添加顶级机构</a></p>
    <asp:Literal ID="litTable" runat="server" />
    <iframe id="dlg" style="display:none;width:100%;height:360px"></iframe>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
