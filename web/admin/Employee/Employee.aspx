<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Employee.aspx.cs" Inherits="admin_Employee_Employee" %>
<%@ Register Src="~/admin/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>职员</title><script src="/admin/admin.js"></script></head>
<body>
    <h1>职员</h1>
    <div id="tree"></div>
    <script>document.getElementById('tree').innerHTML = tree(<%= BuilderTree() %>, 'link');</script>
    <form method="get">
        <input type="hidden" name="depart" value="<%= HttpUtility.HtmlAttributeEncode(Request["depart"]) %>" />
        姓名 <input name="name" /> 电话 <input name="phone" /> 邮箱 <input name="Email" /> 拼音首字母 <input name="initials" /> <button>查询</button>
    </form>
    <p><a href="javascript:dlg('Employee_Add.aspx')">添加</a></p>
    <table border="1">
        <tr><th>序号</th><th>姓名</th><th>职位</th><th>电话</th><th>邮箱</th><th>禁止登录</th><th>会议室专员</th><th>修改日期</th><th>操作</th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><%# Eval("rownum") %></td><td><%# Eval("ee_name") %></td><td><%# Eval("ee_job") %></td><td><%# Eval("ee_phone") %></td>
            <td><%# Eval("ee_email") %></td><td><%# Eval("ee_notAllowLogin") %></td><td><%# Eval("ee_bespeak") %></td><td><%# Eval("ee_udate", "{0:yyyy-MM-dd HH:mm}") %></td>
            <td><a href="javascript:dlg('Employee_Edit.aspx?id=<%# Eval("ee_id") %>')">编辑</a> <a href="javascript:rd('<%# Eval("ee_id") %>')">删除</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
    <iframe id="dlg" style="display:none;width:100%;height:600px"></iframe>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
