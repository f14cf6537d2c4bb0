<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MeetingEdit.aspx.cs" Inherits="user_Meeting_MeetingEdit" %>
<%@ Register Src="~/user/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>编辑会议</title>
    <script src="/user/eb.js"></script>
</head>
<body>
    <h1>编辑会议</h1>
    <form id="form1" runat="server">
        <p>会议名称 <asp:TextBox ID="txtm_MeetingName" runat="server" /></p>
        <p>会议室 <asp:DropDownList ID="ddlRoom" runat="server" /></p>
        <p>日期 <asp:TextBox ID="txtStartDate" runat="server" /> 开始 <asp:DropDownList ID="ddlStartTime" runat="server" /> 时长 <asp:DropDownList ID="ddlDuration" runat="server" /></p>
        <p>说明 <asp:TextBox ID="txtm_note" runat="server" TextMode="MultiLine" /></p>
        <p>参会人员 <span id="emps"><asp:Repeater ID="rptEmp" runat="server"><ItemTemplate><span class="emp" id="<%# Eval("ee_id") %>"><input name="emp" value="<%# Eval("ee_id") %>" type="hidden" /><%# Eval("ee_name") %><button onclick="rb(this)" type="button">X</button> </span></ItemTemplate></asp:Repeater></span>
            <select onchange="addChip(this, 'emp')"><option value="">添加员工…</option><% foreach (System.Data.DataRow r in new EB_BLL.SOLLAZO_Employee_BLL().GetAutoComplete("").Rows) { %><option value="<%= r["ee_id"] %>"><%= HttpUtility.HtmlEncode(r["ee_name"]) %></option><% } %></select></p>
        <p>外部人员 <span id="eps"><asp:Repeater ID="rptEPList" runat="server"><ItemTemplate><span class="ep" id="<%# Eval("mep_depid") %>"><input name="ep" value="<%# Eval("mep_depid") %>" type="hidden" /><%# Eval("dep_name") %>（<%# Eval("cy_name") %>）<button onclick="rb(this)" type="button">X</button> </span></ItemTemplate></asp:Repeater></span>
            <select onchange="addChip(this, 'ep')"><option value="">添加外部人员…</option><% foreach (System.Data.DataRow r in new EB_BLL.SOLLAZO_ExternalPerson_BLL().GetAutoComplete("").Rows) { %><option value="<%= r["dep_id"] %>"><%= HttpUtility.HtmlEncode(r["dep_name"] + "（" + r["cy_name"] + "）") %></option><% } %></select></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></p>
    </form>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
