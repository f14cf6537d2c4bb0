<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Booking.aspx.cs" Inherits="user_phone_booking_Booking" EnableEventValidation="false" %>
<%@ Register Src="~/user/phone/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<%@ Register Src="~/user/phone/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width" />
    <title>预约会议室</title>
    <script src="/user/eb.js"></script>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <h1>预约 <asp:Literal ID="litRoomName" runat="server" /></h1>
    <p><asp:Literal ID="LitNote" runat="server" /></p>
    <form id="form1" runat="server">
        <p>会议名称 <asp:TextBox ID="txtm_MeetingName" runat="server" /></p>
        <p>日期 <asp:TextBox ID="txtStartDate" runat="server" /> 开始 <asp:DropDownList ID="ddlStartTime" runat="server" /> 时长 <asp:DropDownList ID="ddlDuration" runat="server" /></p>
        <p>说明 <asp:TextBox ID="txtm_note" runat="server" TextMode="MultiLine" /></p>
        <p>参会人员 <span id="emps"><asp:Literal ID="litCurrentUser" runat="server" /></span>
            <select onchange="addChip(this, 'emp')"><option value="">添加员工…</option><% foreach (System.Data.DataRow r in new EB_BLL.SOLLAZO_Employee_BLL().GetAutoComplete("").Rows) { %><option value="<%= r["ee_id"] %>"><%= HttpUtility.HtmlEncode(r["ee_name"]) %></option><% } %></select></p>
        <p>外部人员 <span id="eps"></span>
            <select onchange="addChip(this, 'ep')"><option value="">添加外部人员…</option><% foreach (System.Data.DataRow r in new EB_BLL.SOLLAZO_ExternalPerson_BLL().GetAutoComplete("").Rows) { %><option value="<%= r["dep_id"] %>"><%= HttpUtility.HtmlEncode(r["dep_name"] + "（" + r["cy_name"] + "）") %></option><% } %></select></p>
        <p>重复 <asp:RadioButton ID="rbNoRpt" runat="server" GroupName="rpt" Text="不重复" Checked="true" />
            <asp:RadioButton ID="rbWeekRpt" runat="server" GroupName="rpt" Text="每周" /> <asp:RadioButton ID="rbMonthRpt" runat="server" GroupName="rpt" Text="每月" /></p>
        <p>每周：<asp:CheckBox ID="rb_w1" runat="server" Text="一" /><asp:CheckBox ID="rb_w2" runat="server" Text="二" /><asp:CheckBox ID="rb_w3" runat="server" Text="三" /><asp:CheckBox ID="rb_w4" runat="server" Text="四" /><asp:CheckBox ID="rb_w5" runat="server" Text="五" /><asp:CheckBox ID="rb_w6" runat="server" Text="六" /><asp:CheckBox ID="rb_w0" runat="server" Text="日" />
            截止日期 <asp:TextBox ID="txtRptEndDate" runat="server" placeholder="yyyy-MM-dd" /></p>
        <p>每月：截止月份 <asp:TextBox ID="txtRptEndMonth" runat="server" placeholder="yyyy-MM" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click" /></p>
    </form>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
