<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ProjectEdit.aspx.cs" Inherits="sadmin_Booking_ProjectEdit" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>编辑课题</title>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <form id="form1" runat="server">
        <h3>编辑课题</h3>
        <p>名称：<asp:TextBox ID="txte_name" runat="server" /></p>
        <p>内容：<asp:TextBox ID="txte_note" runat="server" TextMode="MultiLine" /></p>
        <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
