<%@ WebService Language="C#" CodeBehind="ServicioDepartamentos.asmx.cs" Class="EmptyWebApp.Servicios.ServicioDepartamentos" %>
