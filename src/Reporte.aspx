<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Reporte.aspx.cs" Inherits="AvisosPrivacidad.Reporte" %>

<!DOCTYPE html>
<html>
<head>
    <title>Aviso de privacidad</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:HiddenField ID="hdfAviso" runat="server" />
        <asp:HiddenField ID="hdfUsuario" runat="server" />
        <asp:HiddenField ID="hdfGestion" runat="server" />
        <p><asp:Label ID="pnlEncabezado" runat="server" Text="Avisos de privacidad" /></p>
        <h2><asp:Label ID="pnlTitulo" runat="server" Text="Aviso de privacidad" /></h2>
        <asp:Label ID="pnlContenido" runat="server" />
        <p><asp:Label ID="pnlPie" runat="server" Text="Sus datos personales se tratan conforme a la ley de protección de datos personales." /></p>
        <asp:Button ID="EditarC" runat="server" Text="Editar" OnClick="EditarC_Click" />
    </form>
</body>
</html>
