<%@ Page Language="C#" %>
<%@ Register Src="~/sysadmin/NewHeader.ascx" TagPrefix="uc" TagName="NewHeader" %>
<%@ Register Src="~/sadmin/NewFooter.ascx" TagPrefix="uc" TagName="NewFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>已分配使用时间</title>
</head>
<body>
    <uc:NewHeader ID="NewHeader" runat="server" />
    <h3>已分配使用时间</h3>
    <p><a href="EquipmentUse.aspx">查看使用记录</a> <a href="EquipmentUseCreate.aspx">继续分配</a></p>
    <uc:NewFooter ID="NewFooter" runat="server" />
</body>
</html>
