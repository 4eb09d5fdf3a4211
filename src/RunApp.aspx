<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RunApp.aspx.cs" Inherits="AvisosPrivacidad.RunApp" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Avisos de privacidad</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>Avisos de privacidad</h2>
        <asp:Button ID="btnGestionRep" runat="server" Text="Gestión de avisos" OnClick="btnGestionRep_Click" />
        <asp:Button ID="btnReporte" runat="server" Text="Reporte" OnClick="btnReporte_Click" />
    </form>
</body>
</html>
