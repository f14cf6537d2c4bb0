<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../weixin/EquipmentSelect.aspx.cs" Inherits="weixin_EquipmentSelect" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>选择设备</title>
</head>
<body>
    <p><a href="/user/Main.aspx">我的预约</a> | <a href="/BKLogin.aspx?e=u">退出</a></p>
    <form id="form1" runat="server">
        <h2>可预约的设备</h2>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
            <p><a href="CreateBooking.aspx?be=<%# Eval("e_id") %>"><%# Eval("e_name") %></a> <%# Eval("e_note") %></p>
        </ItemTemplate></asp:Repeater>
        <asp:Literal ID="litPage" runat="server" />
    </form>
</body>
</html>
