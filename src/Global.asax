<%@ Application Language="C#" CodeBehind="Global.asax.cs" Inherits="TesteIntegracao.Global" %>
