<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EquipmentCreate.aspx.cs" Inherits="sysadmin_EquipmentCreate" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>新建设备</title>
    <script>
        function addDate() {
            var d = document.getElementById("newDate").value; if (!d) return;
            var s = document.createElement("div");
            s.innerHTML = "<input name=\"date\" readonly value=\"" + d + "\" /><input type=\"hidden\" name=\"udid\" value=\"\" /> <a href=\"javascript:void(0)\" onclick=\"this.parentNode.remove()\">移除</a>";
            document.getElementById("dates").appendChild(s);
        }
    </script>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <form id="form" runat="server" enctype="multipart/form-data">
        <h3>新建设备</h3>
        <p>名称：<asp:TextBox ID="txte_name" runat="server" /><asp:RequiredFieldValidator ID="rfve_name" runat="server" ControlToValidate="txte_name" ErrorMessage="请填写名称" /></p>
        <p>负责管理员：<asp:DropDownList ID="ddlSaAdmin" runat="server" /><asp:RequiredFieldValidator ID="rfvsaadmin" runat="server" ControlToValidate="ddlSaAdmin" ErrorMessage="请选择管理员" /></p>
        <p>最短预约时间：<asp:TextBox ID="txt_min" runat="server" />分钟 最长预约时间：<asp:TextBox ID="txt_max" runat="server" />分钟</p>
        <p>提前<asp:TextBox ID="txt_before2" runat="server" />天预约，最长提前<asp:TextBox ID="txt_before" runat="server" />天预约</p>
        <p>收费标准：<asp:TextBox ID="txt_fee" runat="server" />元/小时<asp:RegularExpressionValidator ID="revfee" runat="server" ControlToValidate="txt_fee" ValidationExpression="^\d+(\.\d{1,2})?$" ErrorMessage="请填写金额" /></p>
        <p>备注：<asp:TextBox ID="txte_note" runat="server" TextMode="MultiLine" /><asp:RequiredFieldValidator ID="rfve_note" runat="server" ControlToValidate="txte_note" ErrorMessage="请填写备注" /></p>
        <p><asp:CheckBox ID="chke_allow" runat="server" Text="开放预约" /></p>
        <p>图片：<asp:FileUpload ID="fuImg" runat="server" /><asp:RequiredFieldValidator ID="rfvimg" runat="server" ControlToValidate="fuImg" ErrorMessage="请上传图片" /></p>
        <p>整天占用日期：<input type="date" id="newDate" /> <a href="javascript:addDate()">添加</a></p>
        <div id="dates"></div>
        <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
