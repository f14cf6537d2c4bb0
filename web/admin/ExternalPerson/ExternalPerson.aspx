<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ExternalPerson.aspx.cs" Inherits="admin_ExternalPerson_ExternalPerson" %>
<%@ Register Src="~/admin/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>外部人员</title><script src="/admin/admin.js"></script></head>
<body>
    <h1>外部人员</h1>
    <p>单位： <a href="?">全部</a>
        <asp:Repeater ID="rptList" runat="server"><ItemTemplate> | <a href="?depart=<%# Eval("cy_id") %>"><%# Eval("cy_name") %></a></ItemTemplate></asp:Repeater></p>
    <form method="get">
        <input type="hidden" name="depart" value="<%= HttpUtility.HtmlAttributeEncode(Request["depart"]) %>" />
        姓名 <input name="name" /> 电话 <input name="phone" /> <button>查询</button>
    </form>
    <p><a href="javascript:dlg('ExternalPerson_Add.aspx')">添加</a></p>
    <table border="1">
        <tr><th>编号</th><th>单位</th><th>姓名</th><th>电话</th><th>邮箱</th><th>单位名称</th><th>职位</th><th>修改日期</th><th>操作</th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><%# Eval("dep_index") %></td><td><%# Eval("cy_name") %></td><td><%# Eval("dep_name") %></td><td><%# Eval("dep_phone") %></td>
            <td><%# Eval("dep_email") %></td><td><%# Eval("dep_company") %></td><td><%# Eval("dep_job") %></td><td><%# Eval("dep_udate", "{0:yyyy-MM-dd HH:mm}") %></td>
            <td><a href="javascript:dlg('ExternalPerson_Edit.aspx?id=<%# Eval("id") %>')">编辑</a> <a href="javascript:rd('<%# Eval("id") %>')">删除</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
    <iframe id="dlg" style="display:none;width:100%;height:400px"></iframe>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
