<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CreateBooking.aspx.cs" Inherits="weixin_CreateBooking" %>
<%@ Register Src="~/weixin/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <meta name="viewport" content="width=device-width, initial-scale=1" />
    <title>预约设备</title>
    <script>
        function project(v) {
            document.getElementById('pcontent').innerHTML = '';
            if (!v) return;
            var x = new XMLHttpRequest();
            x.open('GET', '?pid=' + v);
            x.onload = function () { document.getElementById('pcontent').textContent = JSON.parse(x.responseText).data || ''; };
            x.send();
        }
        function addSlot() {
            var bu = document.getElementById('bu'), n = bu.value.split(',').length;
            var p = document.createElement('p');
            p.innerHTML = '开始：<input name="st' + n + '" placeholder="yyyy-MM-dd HH:mm" /> 结束：<input name="ed' + n + '" placeholder="yyyy-MM-dd HH:mm" />';
            document.getElementById('slots').appendChild(p);
            bu.value += ',' + n;
        }
    </script>
</head>
<body>
    <uc:MyHeader ID="MyHeader1" runat="server" />
    <form id="from1" runat="server">
        <p>设备：<asp:Label ID="txtEName" runat="server" /></p>
        <p><asp:Label ID="txtinfo" runat="server" /></p>
        <p>设备管理员：<asp:Label ID="txtadmin" runat="server" /></p>
        <p>项目：<asp:DropDownList ID="ddl_pid" runat="server" onchange="project(this.value)" />
            <asp:RequiredFieldValidator ID="rfvpid" runat="server" ControlToValidate="ddl_pid" ErrorMessage="请选择项目" Display="Dynamic" /></p>
        <p id="pcontent"></p>
        <p>预约方式：<asp:DropDownList ID="txtb_stype" runat="server">
                <asp:ListItem Value="0">指定时间</asp:ListItem>
                <asp:ListItem Value="1">指定时间，如果发生重叠可联系用户商讨分配的时间</asp:ListItem>
                <asp:ListItem Value="2">由管理员分配</asp:ListItem>
            </asp:DropDownList>
            <asp:RequiredFieldValidator ID="rfvb_stype" runat="server" ControlToValidate="txtb_stype" ErrorMessage="请选择预约方式" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="revb_stype" runat="server" ControlToValidate="txtb_stype" ValidationExpression="[0-2]" ErrorMessage="预约方式无效" Display="Dynamic" /></p>
        <input type="hidden" id="bu" name="bu" value="0" />
        <div id="slots"><p>开始：<input name="st0" placeholder="yyyy-MM-dd HH:mm" /> 结束：<input name="ed0" placeholder="yyyy-MM-dd HH:mm" /></p></div>
        <p><button type="button" onclick="addSlot()">增加时间段</button></p>
        <p>使用时长（小时）：<asp:TextBox ID="txtb_btime" runat="server" />
            <asp:RequiredFieldValidator ID="rfvb_btime" runat="server" ControlToValidate="txtb_btime" ErrorMessage="请填写使用时长" Display="Dynamic" />
            <asp:RegularExpressionValidator ID="revb_btime" runat="server" ControlToValidate="txtb_btime" ValidationExpression="\d{1,6}" ErrorMessage="请填写整数" Display="Dynamic" /></p>
        <p>预约说明：<asp:TextBox ID="txtb_note" runat="server" TextMode="MultiLine" /></p>
        <p><asp:Button ID="btnSubmit" runat="server" Text="提交预约" OnClick="btnSubmit_Click" /></p>
    </form>
</body>
</html>
