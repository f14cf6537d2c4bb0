<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Equipment_UseSearch.aspx.cs" Inherits="sadmin_Equipment_Equipment_UseSearch" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>使用时长汇总</title>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <form id="form1" runat="server">
        <h3>使用时长汇总</h3>
        <p>日期：<asp:TextBox ID="txt_start" runat="server" placeholder="yyyy-MM-dd" /> 至 <asp:TextBox ID="txt_end" runat="server" placeholder="yyyy-MM-dd" /></p>
        <p>课题：<asp:DropDownList ID="ddlproject" runat="server" /> 用户：<asp:DropDownList ID="ddluser" runat="server" /></p>
        <p>分组：<asp:DropDownList ID="ddlgroup" runat="server">
            <asp:ListItem Value="0">不分组</asp:ListItem><asp:ListItem Value="1">按设备</asp:ListItem><asp:ListItem Value="2">按用户</asp:ListItem><asp:ListItem Value="3">按课题</asp:ListItem>
        </asp:DropDownList> <asp:Button ID="Btn" runat="server" Text="查询" OnClick="Btn_Click" /></p>
        <h4><asp:Literal ID="LitTitle" runat="server" /></h4>
        <table border="1">
            <tr><th></th><th>使用次数</th><th>使用时长（小时）</th></tr>
            <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
            <tr><td><%# Eval("groupName") %></td><td><%# Eval("useCount") %></td><td><%# Eval("useHours") %></td></tr>
            </ItemTemplate></asp:Repeater>
        </table>
    </form>
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
