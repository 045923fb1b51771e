<%@ Page Title="Editar persona" Language="C#" MasterPageFile="~/SiteMaster.master" AutoEventWireup="true" CodeBehind="PersonasEditar.aspx.cs" Inherits="EmptyWebApp.PersonasEditar" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Editar persona</h1>
    <p>Nombres: <asp:TextBox ID="txtNombre" runat="server"></asp:TextBox></p>
    <p>Cédula: <asp:TextBox ID="txtCedulaNumero" runat="server"></asp:TextBox></p>
    <p>
        Departamento:
        <asp:DropDownList ID="ddlDepartamentos" runat="server" AutoPostBack="True" DataTextField="Nombre" DataValueField="Id" OnSelectedIndexChanged="ddlDepartamentos_SelectedIndexChanged">
        </asp:DropDownList>
    </p>
    <p>
        Municipio:
        <asp:DropDownList ID="ddlMunicipios" runat="server" DataTextField="Nombre" DataValueField="Id">
        </asp:DropDownList>
    </p>
</asp:Content>
