<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Room.aspx.cs" Inherits="admin_Room_Room" %>
<%@ Register Src="~/admin/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会议室</title><script src="/admin/admin.js"></script></head>
<body>
    <h1>会议室</h1>
    <div id="tree"></div>
    <script>document.getElementById('tree').innerHTML = tree(<%= BuilderTree() %>, 'link');</script>
    <form method="get">
        <input type="hidden" name="depart" value="<%= HttpUtility.HtmlAttributeEncode(Request["depart"]) %>" />
        会议室名称 <input name="name" /> <button>查询</button>
    </form>
    <p><a href="Room_Add.aspx?depart=<%= HttpUtility.UrlEncode(Request["depart"]) %>">添加</a></p>
    <table border="1">
        <tr><th>机构</th><th>编号</th><th>名称</th><th>面积</th><th>可容纳人数</th><th>停用</th><th>仅专员预约</th><th>修改日期</th><th>操作</th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><%# Eval("d_name") %></td><td><%# Eval("r_index") %></td><td><%# Eval("r_name") %></td><td><%# Eval("r_size") %></td>
            <td><%# Eval("r_maxNumber") %></td><td><%# Eval("r_disable") %></td><td><%# Eval("r_bespeak") %></td><td><%# Eval("r_udate", "{0:yyyy-MM-dd HH:mm}") %></td>
            <td><a href="Room_Details.aspx?id=<%# Eval("id") %>">查看</a> <a href="Room_Edit.aspx?id=<%# Eval("id") %>">编辑</a>
                <a href="Room_Meeting.aspx?id=<%# Eval("id") %>">会议日程</a> <a href="javascript:rd('<%# Eval("id") %>')">删除</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
