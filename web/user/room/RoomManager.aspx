<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RoomManager.aspx.cs" Inherits="user_room_RoomManager" %>
<%@ Register Src="~/user/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>会议室管理</title>
    <script src="/user/eb.js"></script>
</head>
<body>
    <h1>会议室管理</h1>
    <p><a href="RoomManager_Add.aspx">添加会议室</a></p>
    <form method="get">
        <div id="tree"></div>
        名称 <input name="name" value="<%= HttpUtility.HtmlEncode(Request["name"]) %>" /> <button type="submit">查询</button>
    </form>
    <script>tree('tree', <%= BuilderTree() %>, 'radio', 'depart');</script>
    <table border="1">
        <tr><th>#</th><th>部门</th><th>名称</th><th>面积</th><th>可容纳</th><th>位置</th><th>禁用</th><th>专用</th><th>更新</th><th></th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><%# Eval("rownum") %></td><td><%# Eval("d_name") %></td><td><%# Eval("r_name") %></td><td><%# Eval("r_size") %></td><td><%# Eval("r_maxNumber") %></td>
            <td><%# Eval("r_position") %></td><td><%# Eval("r_disable") %></td><td><%# Eval("r_bespeak") %></td><td><%# Eval("r_udate", "{0:yyyy-MM-dd}") %></td>
            <td><a href="Room_Details.aspx?id=<%# Eval("r_id") %>">查看</a> <a href="Room_Manager.aspx?id=<%# Eval("r_id") %>">编辑</a> <a href="Room_Meeting.aspx?id=<%# Eval("r_id") %>">会议</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
