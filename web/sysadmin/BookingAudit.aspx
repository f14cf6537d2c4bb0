<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="BookingAudit.aspx.cs" Inherits="sysadmin_BookingAudit" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>审核预约</title>
    <script>
        var n = 1;
        function addTime() {
            var d = document.createElement("p");
            d.innerHTML = "开始 <input name=\"st" + n + "\" /> 结束 <input name=\"et" + n + "\" />";
            document.getElementById("times").appendChild(d); n++;
        }
        function audit(type) {
            var f = document.getElementById("form1"), q = ["hfauditType=" + type, "hfbid=" + f.hfbid.value], bu = [];
            for (var i = 0; i < n; i++) { bu.push(i); q.push("st" + i + "=" + encodeURIComponent(f["st" + i].value), "et" + i + "=" + encodeURIComponent(f["et" + i].value)); }
            q.push("bu=" + bu.join(","), "txtNotVerifyNote=" + encodeURIComponent(f.txtNotVerifyNote.value));
            var x = new XMLHttpRequest(); x.open("POST", location.href);
            x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            x.onload = function () { var r = JSON.parse(x.responseText); if (r.state == 1) location.href = "BookingAuditComplete.aspx?id=" + r.data; else alert(r.data); };
            x.send(q.join("&"));
        }
    </script>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <form id="form1" runat="server">
        <asp:HiddenField ID="hfbid" runat="server" /><asp:HiddenField ID="hfeid" runat="server" /><asp:HiddenField ID="hfstype" runat="server" />
        <h3>审核预约</h3>
        <p>用户：<asp:Literal ID="litUser" runat="server" /> 申请时间：<asp:Label ID="labCDate" runat="server" /></p>
        <p>设备：<asp:Label ID="ddlb_eid" runat="server" /> <asp:Label ID="txt_info" runat="server" /></p>
        <p>设备管理员：<asp:Label ID="txt_admin" runat="server" /></p>
        <p>课题：<asp:Label ID="txt_pname" runat="server" /> <asp:Label ID="txt_pcontent" runat="server" /></p>
        <p>备注：<asp:Label ID="txtb_note" runat="server" /></p>
        <p>时间分配方式：<asp:Label ID="txtb_stype" runat="server" /> 申请时长：<asp:Label ID="txtb_btime" runat="server" /></p>
        <asp:Panel ID="Panel_Time" runat="server">
            <p>申请时间：<asp:Label ID="txtb_start" runat="server" /> 至 <asp:Label ID="txtb_end" runat="server" /></p>
            <asp:Repeater ID="rpt_btime" runat="server"><ItemTemplate>
            <p>申请时间：<%# Eval("bt_start", "{0:yyyy-MM-dd HH:mm}") %> 至 <%# Eval("bt_end", "{0:yyyy-MM-dd HH:mm}") %></p>
            </ItemTemplate></asp:Repeater>
        </asp:Panel>
        <h4>分配使用时间（yyyy-MM-dd HH:mm）</h4>
        <div id="times"><p>开始 <input name="st0" value="<%= txtb_start.Text %>" /> 结束 <input name="et0" value="<%= txtb_end.Text %>" /></p></div>
        <p><a href="javascript:addTime()">添加时间段</a></p>
        <p><input type="button" value="审核通过" onclick="audit(1)" /></p>
        <h4>不通过</h4>
        <p>原因：<asp:TextBox ID="txtNotVerifyNote" runat="server" TextMode="MultiLine" /></p>
        <p><input type="button" value="审核不通过" onclick="audit(0)" /></p>
    </form>
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
