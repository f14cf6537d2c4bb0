<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MeetingDetails.aspx.cs" Inherits="user_phone_Meeting_MeetingDetails" %>
<%@ Register Src="~/user/phone/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/user/phone/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width" />
    <title>会议详情</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <h1><asp:Label ID="txtMeetingName" runat="server" /></h1>
    <p><asp:HyperLink ID="hlEdit" runat="server" Visible="false" Text="编辑" /> <asp:HyperLink ID="hlDelete" runat="server" Visible="false" Text="取消会议" onclick="return confirm('确定取消该会议？')" /></p>
    <p>时间：<asp:Label ID="txtstart" runat="server" /> 至 <asp:Label ID="txtend" runat="server" /></p>
    <p>说明：<asp:Label ID="txtb_note" runat="server" /></p>
    <p>发起人：<asp:Literal ID="litCreate" runat="server" /></p>
    <p>参会人员：<asp:Repeater ID="rptMe" runat="server"><ItemTemplate><span class="emp" id="<%# Eval("ee_id") %>"><%# Eval("ee_name") %></span> </ItemTemplate></asp:Repeater></p>
    <p>会议室：<asp:Label ID="txtr_name" runat="server" />（面积<asp:Label ID="txtr_size" runat="server" />，可容纳<asp:Label ID="txtr_maxNumber" runat="server" />人）</p>
    <p>位置：<asp:Label ID="txtr_position" runat="server" /> <asp:Label ID="txtr_note" runat="server" /></p>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
