<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Acceso.aspx.cs" Inherits="AvisosPrivacidad.Acceso" %>

<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <title>Acceso denegado</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Label ID="lbError" runat="server" Text="El usuario no tiene permiso para la gestión de avisos de privacidad." />
    </form>
</body>
</html>
