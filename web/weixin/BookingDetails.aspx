<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="../user/BookingDetails.aspx.cs" Inherits="user_BookingDetails" %>
<%@ Register Src="~/weixin/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>预约详情</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <form id="form1" runat="server">
        <p>设备：<asp:Label ID="ddlb_eid" runat="server" /></p>
        <p>预约方式：<asp:Label ID="txtb_stype" runat="server" /></p>
        <p>开始：<asp:Label ID="txtb_start" runat="server" /> 结束：<asp:Label ID="txtb_end" runat="server" /> 时长（小时）：<asp:Label ID="txtb_btime" runat="server" /></p>
        <p>说明：<asp:Label ID="txtb_note" runat="server" /></p>
        <p>审核：<asp:Label ID="txtb_mVerify" runat="server" /> <asp:Label ID="txtb_mVerifyNote" runat="server" /></p>
        <asp:Panel ID="PanelmVerify" runat="server"><p>技术员审核未通过。</p></asp:Panel>
        <asp:Panel ID="Panel_Time" runat="server">
            <p>分配的使用时间：</p>
            <asp:Repeater ID="rptBU" runat="server"><ItemTemplate>
                <p><%# Eval("eu_start", "{0:yyyy-MM-dd HH:mm}") %> 至 <%# Eval("eu_end", "{0:yyyy-MM-dd HH:mm}") %></p>
            </ItemTemplate></asp:Repeater>
        </asp:Panel>
        <p><asp:LinkButton ID="lbDelete" runat="server" Text="删除该预约" OnClick="lbDelete_Click" OnClientClick="return confirm('确定删除该预约？');" /></p>
    </form>
</body>
</html>
