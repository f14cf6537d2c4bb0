<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BookingDetails.aspx.cs" Inherits="sysadmin_BookingDetails" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>预约详情</title>
    <style>.glyphicon-ok:before { content: "✓"; } .glyphicon-remove:before { content: "✗"; }</style>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <form id="form1" runat="server">
        <h3>预约详情</h3>
        <p>用户：<asp:Label ID="labUser" runat="server" /></p>
        <p>设备：<asp:Label ID="ddlb_eid" runat="server" /> <asp:Label ID="txt_info" runat="server" /></p>
        <p>设备管理员：<asp:Label ID="txt_admin" runat="server" /></p>
        <p>课题：<asp:Label ID="txt_pname" runat="server" /> <asp:Label ID="txt_pcontent" runat="server" /></p>
        <p>备注：<asp:Label ID="txtb_note" runat="server" /></p>
        <p>时间分配方式：<asp:Label ID="txtb_stype" runat="server" /></p>
        <asp:Panel ID="Panel_Time" runat="server">
            <p>申请时间：<asp:Label ID="txtb_start" runat="server" /> 至 <asp:Label ID="txtb_end" runat="server" /></p>
            <asp:Repeater ID="rpt_btime" runat="server"><ItemTemplate>
            <p>申请时间：<%# Eval("bt_start", "{0:yyyy-MM-dd HH:mm}") %> 至 <%# Eval("bt_end", "{0:yyyy-MM-dd HH:mm}") %></p>
            </ItemTemplate></asp:Repeater>
        </asp:Panel>
        <asp:Panel ID="PanelmVerify" runat="server"><p>教师审核未通过：<asp:Label ID="txtb_tVerifyNote" runat="server" /></p></asp:Panel>
        <p>管理员审核：<asp:Label ID="txtb_mVerify" runat="server" /></p>
        <asp:Panel ID="PaneltVerifyNot" runat="server"><p>未通过原因：<asp:Label ID="txtb_mVerifyNote" runat="server" /></p></asp:Panel>
        <p>分配的使用时间：</p>
        <asp:Repeater ID="rptBU" runat="server"><ItemTemplate>
        <p><%# Eval("eu_start", "{0:yyyy-MM-dd HH:mm}") %> 至 <%# Eval("eu_end", "{0:yyyy-MM-dd HH:mm}") %></p>
        </ItemTemplate></asp:Repeater>
    </form>
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
