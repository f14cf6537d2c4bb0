<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Meeting_MyList.aspx.cs" Inherits="user_Meeting_Meeting_MyList" %>
<%@ Register Src="~/user/MyFooter.ascx" TagPrefix="uc" TagName="MyFooter" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>我的会议列表</title>
</head>
<body>
    <h1>我的会议列表</h1>
    <form method="get">
        会议室 <select name="room"><%= bindRoom() %></select>
        名称 <input name="weetingName" value="<%= HttpUtility.HtmlEncode(Request["weetingName"]) %>" />
        从 <input name="start" type="date" value="<%= HttpUtility.HtmlEncode(Request["start"]) %>" /> 到 <input name="end" type="date" value="<%= HttpUtility.HtmlEncode(Request["end"]) %>" />
        <button type="submit">查询</button>
    </form>
    <table border="1">
        <tr><th>会议名称</th><th>会议室</th><th>开始</th><th>结束</th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><a href="MeetingDetails.aspx?id=<%# Eval("m_id") %>"><%# Eval("m_MeetingName") %></a></td><td><%# Eval("r_name") %></td>
            <td><%# Eval("m_startDate", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("m_endDate", "{0:yyyy-MM-dd HH:mm}") %></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
    <uc:MyFooter ID="MyFooter1" runat="server" />
</body>
</html>
