<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ViewSwitcher.ascx.cs" Inherits="TesteIntegracao.ViewSwitcher" %>
<div id="viewSwitcher">
    Visão <%: CurrentView %> | <a href="<%: SwitchUrl %>">Mudar para <%: AlternateView %></a>
</div>
