<%@ Page Title="Personas" Language="C#" MasterPageFile="~/SiteMaster.master" AutoEventWireup="true" CodeBehind="Personas.aspx.cs" Inherits="EmptyWebApp.Personas" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Personas</h1>
    <asp:Repeater ID="repPersonas" runat="server">
        <HeaderTemplate>
            <table>
                <tr><th>Nombres</th><th>Cédula</th><th>Municipio</th><th>Departamento</th><th></th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><%# HttpUtility.HtmlEncode(Eval("Nombres")) %></td>
                    <td><%# HttpUtility.HtmlEncode(Eval("CedulaNumero")) %></td>
                    <td><%# HttpUtility.HtmlEncode(Eval("MunicipioNombre")) %></td>
                    <td><%# HttpUtility.HtmlEncode(Eval("DepartamentoNombre")) %></td>
                    <td><a href="PersonasEditar.aspx?id=<%# Eval("Id") %>">Editar</a></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
</asp:Content>
