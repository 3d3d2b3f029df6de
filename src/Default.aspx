<%@ Page Title="Início" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="_Default.aspx.cs" Inherits="TesteIntegracao._Default" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h1>Teste de Integração</h1>
    <p>Consulta o contexto educacional de uma Session Key na API GetSession.</p>
    <asp:Button ID="Button1" runat="server" Text="Teste de integração" OnClick="Button1_Click" />
    <asp:Button ID="Button2" runat="server" Text="Teste de URL externa" OnClick="Button2_Click" />
</asp:Content>
