<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="GestionAviso.aspx.cs" Inherits="AvisosPrivacidad.GestionAviso" %>

<!DOCTYPE html>
<html>
<head>
    <title>Gestión de avisos de privacidad</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:DropDownList ID="Avisos" runat="server" OnSelectedIndexChanged="Avisos_SelectedIndexChanged" />
        <asp:Button ID="RecargarC" runat="server" Text="Recargar" OnClick="RecargarC_Click" />
        <asp:Button ID="Button1" runat="server" Text="Previsualizar" OnClick="PrevisualizarC_Click" />
        <asp:Button ID="GuardarC" runat="server" Text="Guardar" OnClick="GuardarC_Click"
            OnClientClick="document.getElementById('hdfContenido').value = document.getElementById('lblContenido').innerHTML;" />
        <asp:HiddenField ID="hdfContenido" runat="server" />
        <asp:HiddenField ID="hdfUsuario" runat="server" />
        <div style="border: 1px solid #999; margin-top: 1em; padding: 0.5em; min-height: 10em;">
            <asp:Label ID="lblContenido" runat="server" contenteditable="true" />
        </div>
    </form>
</body>
</html>
