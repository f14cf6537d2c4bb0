<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RoomManager_Add.aspx.cs" Inherits="user_room_RoomManager_Add" EnableEventValidation="false" %>
<%@ Register Src="~/user/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>添加会议室</title>
    <script src="/user/eb.js"></script>
</head>
<body>
    <h1>添加会议室</h1>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <div>所属部门 <div id="tree"></div><asp:TextBox ID="hfDepartID" runat="server" style="display:none" /></div>
        <p>名称 <asp:TextBox ID="txtr_name" runat="server" /></p>
        <p>面积 <asp:TextBox ID="txtr_size" runat="server" /> 可容纳人数 <asp:TextBox ID="txtr_maxNumber" runat="server" /></p>
        <p>位置 <asp:TextBox ID="txtr_position" runat="server" /></p>
        <p>介绍 <asp:TextBox ID="txtr_note" runat="server" TextMode="MultiLine" /></p>
        <p>照片 <asp:FileUpload ID="txtr_photo" runat="server" /></p>
        <p><asp:RadioButton ID="rbZhuanyuan" runat="server" GroupName="bespeak" Text="专员预约" /> <asp:RadioButton ID="rbAll" runat="server" GroupName="bespeak" Text="所有人预约" Checked="true" />
            <asp:CheckBox ID="cbDisable" runat="server" Text="禁用" /></p>
        <p>设备 <asp:CheckBoxList ID="cblEquipment" runat="server" RepeatLayout="Flow" RepeatDirection="Horizontal" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="保存" OnClick="btnSubmit_Click" /></p>
    </form>
    <script>
        tree('tree', <%= BuilderTree() %>, 'radio', 'dep');
        document.getElementById('tree').onchange = function (e) { document.getElementById('hfDepartID').value = e.target.value; };
    </script>
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
