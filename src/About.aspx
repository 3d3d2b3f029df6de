<%@ Page Title="Sobre" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="About.aspx.cs" Inherits="TesteIntegracao.About" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Sobre</h2>
    <p>Site para testar a integração com a API GetSession do servidor de gestão escolar.</p>
</asp:Content>
