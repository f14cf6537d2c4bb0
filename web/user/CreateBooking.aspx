<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateBooking.aspx.cs" Inherits="user_CreateBooking" %>
<%@ Register Src="~/user/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>预约设备</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <form id="from1" runat="server">
        <p>设备：<asp:Label ID="txtEName" runat="server" /></p>
        <p>预约方式：<asp:DropDownList ID="txtb_stype" runat="server">
                <asp:ListItem Value="0">指定时间</asp:ListItem>
                <asp:ListItem Value="1">指定时间，如果发生重叠可联系用户商讨分配的时间</asp:ListItem>
                <asp:ListItem Value="2">由管理员分配</asp:ListItem>
            </asp:DropDownList>
            <asp:RequiredFieldValidator ID="rfvb_stype" runat="server" ControlToValidate="txtb_stype" ErrorMessage="请选择预约方式" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="revb_stype" runat="server" ControlToValidate="txtb_stype" ValidationExpression="[0-2]" ErrorMessage="预约方式无效" Display="Dynamic" /></p>
        <p>开始时间：<asp:TextBox ID="txtb_start" runat="server" placeholder="yyyy-MM-dd HH:mm" />
            结束时间：<asp:TextBox ID="txtb_end" runat="server" placeholder="yyyy-MM-dd HH:mm" />（指定时间时必填）</p>
        <p>使用时长（小时）：<asp:TextBox ID="txtb_btime" runat="server" />
            <asp:RequiredFieldValidator ID="rfvb_btime" runat="server" ControlToValidate="txtb_btime" ErrorMessage="请填写使用时长" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="revb_btime" runat="server" ControlToValidate="txtb_btime" ValidationExpression="\d{1,6}" ErrorMessage="请填写整数" Display="Dynamic" /></p>
        <p>预约说明：<asp:TextBox ID="txtb_note" runat="server" TextMode="MultiLine" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="提交预约" OnClick="btnSubmit_Click" /></p>
    </form>
</body>
</html>
