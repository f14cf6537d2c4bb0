<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UserManager.aspx.cs" Inherits="user_user_UserManager" %>
<%@ Register Src="~/user/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>员工管理</title>
    <script src="/user/eb.js"></script>
</head>
<body>
    <h1>员工管理</h1>
    <p><a href="UserManager_Add.aspx" target="dlg">添加员工</a></p>
    <form method="get">
        <div id="tree"></div>
        姓名 <input name="name" value="<%= HttpUtility.HtmlEncode(Request["name"]) %>" />
        电话 <input name="phone" value="<%= HttpUtility.HtmlEncode(Request["phone"]) %>" />
        邮箱 <input name="Email" value="<%= HttpUtility.HtmlEncode(Request["Email"]) %>" />
        首拼 <input name="initials" size="4" value="<%= HttpUtility.HtmlEncode(Request["initials"]) %>" />
        <button type="submit">查询</button>
    </form>
    <script>tree('tree', <%= BuilderTree() %>, 'radio', 'depart');</script>
    <table border="1">
        <tr><th>#</th><th>姓名</th><th>电话</th><th>邮箱</th><th>职务</th><th>禁止登录</th><th></th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><%# Eval("rownum") %></td><td><%# Eval("ee_name") %></td><td><%# Eval("ee_phone") %></td><td><%# Eval("ee_email") %></td><td><%# Eval("ee_job") %></td><td><%# Eval("ee_notAllowLogin") %></td>
            <td><a href="UserManager_Edit.aspx?id=<%# Eval("ee_id") %>" target="dlg">编辑</a> <a href="javascript:del('<%# Eval("ee_id") %>')">删除</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
    <iframe name="dlg" width="100%" height="480"></iframe>
    <uc:MyFooter ID="MyFooter1" runat="server" />
    <script>
        function reload() { location.reload(); }
        function del(id) {
            if (!confirm('确定删除？')) return;
            var x = new XMLHttpRequest();
            x.open('GET', 'UserManager.aspx?did=' + id);
            x.onload = function () { var r = JSON.parse(x.responseText); alert(r.data); if (r.state == 1) reload(); };
            x.send();
        }
    </script>
</body>
</html>
