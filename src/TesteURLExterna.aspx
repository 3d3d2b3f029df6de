<%@ Page Title="Teste de URL Externa" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="TesteURLExterna.aspx.cs" Inherits="TesteIntegracao.TesteURLExterna" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Teste de URL Externa</h2>
    <asp:Label ID="lblResultado" runat="server" />
</asp:Content>
