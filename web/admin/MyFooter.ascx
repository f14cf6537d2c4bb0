<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="MyFooter.ascx.cs" Inherits="admin_MyFooter" %>
<hr />
<p><a href="/admin/Home.aspx">首页</a> | <a href="/admin/SOLLAZO/Config.aspx">预约规则</a> | <a href="/admin/Department/Department.aspx">机构</a> |
<a href="/admin/Employee/Employee.aspx">职员</a> | <a href="/admin/Room/Room.aspx">会议室</a> | <a href="/sys/Equipment/Equipment.aspx">会议室设备</a> |
<a href="/admin/Company/Company.aspx">外部单位</a> | <a href="/admin/ExternalPerson/ExternalPerson.aspx">外部人员</a> | <a href="/admin/SysLogin.aspx?e=1">退出</a></p>
