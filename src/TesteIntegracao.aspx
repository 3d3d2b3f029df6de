<%@ Page Title="Teste de Integração" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="TesteIntegracao.aspx.cs" Inherits="TesteIntegracao.TesteIntegracao" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Teste de Integração</h2>
    <p>
        <asp:Label runat="server" AssociatedControlID="txtURL" Text="URL da API:" />
        <asp:TextBox ID="txtURL" runat="server" Columns="80" />
    </p>
    <p>
        <asp:Label runat="server" AssociatedControlID="txtKey" Text="Session Key:" />
        <asp:TextBox ID="txtKey" runat="server" Columns="40" />
    </p>
    <asp:Button ID="BtnContexto" runat="server" Text="Consultar contexto" OnClick="BtnContexto_Click" />
    <asp:Button ID="BtnClear" runat="server" Text="Limpar" OnClick="BtnClear_Click" />
    <asp:Label ID="lblResultado" runat="server" />
    <asp:Literal ID="litResultado" runat="server" />
</asp:Content>
