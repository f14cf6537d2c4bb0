<%@ Application Language="C#" CodeBehind="Global.asax.cs" Inherits="ASP.Global" %>
