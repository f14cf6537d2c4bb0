<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="UseStatistics.aspx.cs" Inherits="sysadmin_Equipment_UseStatistics" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>设备使用统计</title>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <h3>设备使用统计</h3>
    <table border="1">
        <tr><th>设备</th><th>使用次数</th><th>使用时长（小时）</th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><%# Eval("e_name") %></td><td><%# Eval("useCount") %></td><td><%# Eval("useHours") %></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <h4>使用时长</h4>
    <asp:Repeater ID="rptCount" runat="server"><ItemTemplate>
    <div><%# Eval("e_name") %> <span style="display:inline-block;height:1em;background:#69c;width:<%# Convert.ToInt32(Convert.ToDecimal(Eval("useHours")) * 10) %>px"></span> <%# Eval("useHours") %></div>
    </ItemTemplate></asp:Repeater>
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
