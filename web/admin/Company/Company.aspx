<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company.aspx.cs" Inherits="admin_Company_Company" %>
<%@ Register Src="~/admin/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>外部单位</title><script src="/admin/admin.js"></script></head>
<body>
    <h1>外部单位</h1>
    <form method="get">单位名称 <input name="cy_name" /> <button>查询</button></form>
    <p><a href="javascript:dlg('Company_Add.aspx')">添加</a> | <a href="javascript:rdl()">删除选中</a></p>
    <table border="1">
        <tr><th></th><th>编号</th><th>单位名称</th><th>地址</th><th>备注</th><th>修改日期</th><th>操作</th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><input type="checkbox" name="sel" value="<%# Eval("id") %>" /></td><td><%# Eval("cy_index") %></td><td><%# Eval("cy_name") %></td>
            <td><%# Eval("cy_address") %></td><td><%# Eval("cy_note") %></td><td><%# Eval("cy_udate", "{0:yyyy-MM-dd HH:mm}") %></td>
            <td><a href="javascript:dlg('Company_Edit.aspx?id=<%# Eval("id") %>')">编辑</a> <a href="javascript:rd('<%# Eval("id") %>')">删除</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
    <iframe id="dlg" style="display:none;width:100%;height:360px"></iframe>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
