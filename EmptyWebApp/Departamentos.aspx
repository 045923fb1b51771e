<%@ Page Title="Departamentos" Language="C#" MasterPageFile="~/SiteMaster.master" AutoEventWireup="true" CodeBehind="Departamentos.aspx.cs" Inherits="EmptyWebApp.Departamentos" %>

<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h1>Departamentos</h1>
    <asp:GridView ID="gvDepartamentos" runat="server" AutoGenerateColumns="False" OnSelectedIndexChanged="gvDepartamentos_SelectedIndexChanged">
        <Columns>
            <asp:CommandField ShowSelectButton="True" SelectText="Seleccionar" />
            <asp:BoundField DataField="Id" HeaderText="Id" />
            <asp:BoundField DataField="Nombre" HeaderText="Nombre" />
        </Columns>
    </asp:GridView>
    <p>
        Nombre: <asp:TextBox ID="txtNombreDepto" runat="server"></asp:TextBox>
        <asp:Button ID="btnGuardar" runat="server" Text="Guardar" OnClick="btnGuardar_Click" />
        <asp:Button ID="btnActualizar" runat="server" Text="Actualizar" Enabled="False" OnClick="btnActualizar_Click" />
        <asp:HiddenField ID="hfIdDepto" runat="server" />
    </p>
    <asp:Label ID="lblMensaje" runat="server"></asp:Label>
</asp:Content>
