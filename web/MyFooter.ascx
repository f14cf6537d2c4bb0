<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="MyFooter.ascx.cs" Inherits="MyFooter" %>
<p><asp:Literal ID="litFooter" runat="server" /> <asp:Literal ID="litCompany" runat="server" /></p>
