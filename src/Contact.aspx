<%@ Page Title="Contato" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Contact.aspx.cs" Inherits="TesteIntegracao.Contact" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Contato</h2>
    <p>Dúvidas sobre a integração: fale com a equipe de desenvolvimento.</p>
</asp:Content>
