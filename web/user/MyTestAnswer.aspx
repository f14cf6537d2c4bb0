<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MyTestAnswer.aspx.cs" Inherits="user_MyTestAnswer" %>
<%@ Register Src="~/user/MyHeader.ascx" TagPrefix="uc" TagName="MyHeader" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的测试</title>
</head>
<body>
    <uc:MyHeader ID="MyHeader" runat="server" />
    <h2>我的测试</h2>
    <table border="1">
        <tr><th>试卷</th><th>开始答题</th><th>结束答题</th><th>答对</th><th>答错</th><th></th></tr>
        <asp:Repeater ID="rptData" runat="server"><ItemTemplate>
        <tr><td><%# Eval("pq_name") %></td><td><%# Eval("aq_answerStart", "{0:yyyy-MM-dd HH:mm}") %></td><td><%# Eval("aq_answerEnd", "{0:yyyy-MM-dd HH:mm}") %></td>
            <td><%# Eval("aq_correct") %></td><td><%# Eval("aq_error") %></td><td><a href="AnswerComplete.aspx?id=<%# Eval("id") %>">查看</a></td></tr>
        </ItemTemplate></asp:Repeater>
    </table>
    <asp:Literal ID="litPage" runat="server" />
</body>
</html>
