<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EquipmentUseCreate.aspx.cs" Inherits="sysadmin_EquipmentUseCreate" %>
<%@ Import Namespace="System.Data" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>分配使用时间</title>
    <script>
        function addTime() {
            var bu = document.getElementById("bu"), n = bu.value.split(",").length;
            var d = document.createElement("p");
            d.innerHTML = "开始 <input name=\"st" + n + "\" /> 结束 <input name=\"et" + n + "\" />";
            document.getElementById("times").appendChild(d); bu.value += "," + n;
        }
        function showProject(s) {
            var c = document.getElementById("pcontent"); c.innerHTML = "";
            if (!s.value) return;
            var x = new XMLHttpRequest(); x.open("GET", "?pid=" + s.value); x.onload = function () { c.textContent = JSON.parse(x.responseText).data; }; x.send();
        }
    </script>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <form id="form1" runat="server">
        <h3>分配使用时间</h3>
        <p>用户：<select onchange="document.getElementById('hfCurrentUser').value = this.value"><option value=""></option>
            <% foreach (DataRow r in new EB_BLL.SOLLAZO_User_BLL().GetOptions().Rows) { %><option value="<%= r["u_id"] %>"><%: r["u_name"] %></option><% } %>
        </select><asp:HiddenField ID="hfCurrentUser" runat="server" /></p>
        <p>设备：<asp:DropDownList ID="ddleu_eid" runat="server" /></p>
        <p>课题：<asp:DropDownList ID="ddl_pid" runat="server" onchange="showProject(this)" /> <span id="pcontent"></span></p>
        <input type="hidden" name="bu" id="bu" value="0" />
        <div id="times"><p>开始 <input name="st0" /> 结束 <input name="et0" /></p></div>
        <p><a href="javascript:addTime()">添加时间段</a>（yyyy-MM-dd HH:mm）</p>
        <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
