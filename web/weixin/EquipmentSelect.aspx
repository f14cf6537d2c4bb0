<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EquipmentSelect.aspx.cs" Inherits="weixin_EquipmentSelect" %>
<%@ Register Src="~/weixin/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width, initial-scale=1" />
    <title>选择设备</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader" runat="server" />
    <form id="form1" runat="server">
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
            <p><a href="CreateBooking.aspx?be=<%# Eval("e_id") %>"><%# Eval("e_name") %></a> <%# Eval("e_note") %></p>
        </ItemTemplate></asp:Repeater>
        <asp:Literal ID="litPage" runat="server" />
    </form>
</body>
</html>
