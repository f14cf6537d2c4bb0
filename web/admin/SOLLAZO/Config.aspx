<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Config.aspx.cs" Inherits="admin_SOLLAZO_Config" %>
<%@ Register Src="~/admin/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>预约规则</title></head>
<body>
    <form id="form1" runat="server">
        <h1>预约规则</h1>
        <p>每天最早可预约（时） <asp:TextBox ID="txtydStart" runat="server" /></p>
        <p>每天最晚可预约（时） <asp:TextBox ID="txtydEnd" runat="server" /></p>
        <p>会议最长时长（小时） <asp:TextBox ID="txtMaxBDate" runat="server" /></p>
        <p>预约时间间隔（分钟） <asp:TextBox ID="txtInterval" runat="server" /></p>
        <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
