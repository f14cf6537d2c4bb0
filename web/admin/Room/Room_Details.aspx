<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Room_Details.aspx.cs" Inherits="admin_Room_Room_Details" %>
<%@ Register Src="~/admin/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会议室详情</title></head>
<body>
    <h1>会议室 <asp:Literal ID="txtr_name" runat="server" /></h1>
    <p>面积：<asp:Literal ID="txtr_size" runat="server" /></p>
    <p>可容纳人数：<asp:Literal ID="txtr_maxNumber" runat="server" /></p>
    <p>所在位置：<asp:Literal ID="txtr_position" runat="server" /></p>
    <p>介绍：<asp:Literal ID="txtr_note" runat="server" /></p>
    <p><asp:Label ID="labdisable" runat="server" Text="已停用" /> <asp:Label ID="labbespeak" runat="server" Text="仅会议室专员可预约" /></p>
    <p>设备：<asp:Repeater ID="rptEquipment" runat="server"><ItemTemplate><%# Eval("rr_name") %> </ItemTemplate></asp:Repeater></p>
    <p><asp:Image ID="imgr_photo" runat="server" /></p>
    <p><a href="Room.aspx">返回</a></p>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
