<%@ Page Title="Municipios" Language="C#" MasterPageFile="~/SiteMaster.master" AutoEventWireup="true" CodeBehind="Municipios.aspx.cs" Inherits="EmptyWebApp.Municipios" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Municipios</h1>
</asp:Content>
