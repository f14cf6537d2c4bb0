<%@ Page Language="C#" AutoEventWireup="true" EnableEventValidation="false" CodeBehind="Room_Edit.aspx.cs" Inherits="admin_Room_Room_Edit" %>
<%@ Register Src="~/admin/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>编辑会议室</title><script src="/admin/admin.js"></script></head>
<body>
    <h1>编辑会议室</h1>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <p>所属机构</p>
        <asp:TextBox ID="txtdepart" runat="server" style="display:none" />
        <div id="tree"></div>
        <script>document.getElementById('tree').innerHTML = tree(<%= BuilderTree() %>, 'radio', 'txtdepart');</script>
        <p>名称 <asp:TextBox ID="txtr_name" runat="server" /></p>
        <p>面积 <asp:TextBox ID="txtr_size" runat="server" /></p>
        <p>可容纳人数 <asp:TextBox ID="txtr_maxNumber" runat="server" /></p>
        <p>所在位置 <asp:TextBox ID="txtr_position" runat="server" /></p>
        <p>介绍 <asp:TextBox ID="txtr_note" runat="server" /></p>
        <p><asp:Image ID="imgr_photo" runat="server" /></p>
        <p>照片 <asp:FileUpload ID="txtr_photo" runat="server" /></p>
        <p>预约 <asp:RadioButton ID="rbZhuanyuan" runat="server" GroupName="bespeak" Text="仅会议室专员" /> <asp:RadioButton ID="rbAll" runat="server" GroupName="bespeak" Text="所有职员" /></p>
        <p><asp:CheckBox ID="cbDisable" runat="server" Text="停用" /></p>
        <p>设备 <asp:CheckBoxList ID="cblEquipment" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal" /></p>
        <asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" />
    </form>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
