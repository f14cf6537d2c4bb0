<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Main.aspx.cs" Inherits="user_Main" %>
<%@ Register Src="~/user/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的预约</title>
    <style>.glyphicon-ok:before{content:'\2714'}.glyphicon-remove:before{content:'\2716'}</style>
    <script>
        function del(id) {
            if (!confirm('确定撤回该预约？')) return;
            var x = new XMLHttpRequest();
            x.open('GET', '?did=' + id);
            x.onload = function () { var r = JSON.parse(x.responseText); alert(r.data); if (r.state == 1) location.href = location.pathname + '<%= DeleteParams() %>'; };
            x.send();
        }
    </script>
</head>
<body>
    <uc:MyHeader ID="MyHeader" runat="server" />
    <h2>待审核的预约</h2>
    <table border="1">
        <tr><th>设备</th><th>预约方式</th><th>开始</th><th>结束</th><th>技术员审核</th><th>管理员审核</th><th>说明</th><th>提交时间</th><th></th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><%# Eval("e_name") %></td><td><%# GetName(Convert.ToInt32(Eval("b_stype"))) %></td>
            <td><%# Eval("b_start", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("b_end", "{0:yyyy-MM-dd HH:mm}") %></td>
            <td><%# GetVerify(Convert.ToInt32(Eval("b_tVerify"))) %></td><td><%# GetVerify(Convert.ToInt32(Eval("b_mVerify"))) %></td>
            <td><%# Eval("b_note") %></td><td><%# Eval("b_cdate", "{0:yyyy-MM-dd HH:mm}") %></td>
            <td><a href="BookingDetails.aspx?id=<%# Eval("id") %>">详情</a> <a href="javascript:del('<%# Eval("id") %>')">撤回</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
</body>
</html>
