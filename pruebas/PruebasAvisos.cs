/*
 * These tests drive the web application at Sitio over HTTP and check the HTML it returns, acting
 * as a browser would. Obtener sends a GET request and Publicar posts form fields. Pulsar rebuilds
 * a button click from the hidden inputs of a page it was given earlier. Seguir submits the form
 * "t" that begins a response, which acts as a redirect. Some tests depend on server state: Guardar
 * writes content and reads it back, and ErrorLog checks only the text added to the error file
 * after its own request.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Pruebas
{
    public class PruebasAvisos
    {
        /// <summary>
        /// Every request goes to this base address, so the site must already be running here.
        /// </summary>
        const string Sitio = "http://127.0.0.1:8080/";
        const string Clientes = "Los datos personales de nuestros clientes se usan solo para atender sus solicitudes";
        const string ErrorInesperado = "<script language=javascript>alert('Error inesperado contacte al administrador la BD no regreso Datos');</script>";

        [Fact]
        public void RunApp_GestionListaLosAvisosDelUsuario()
        {
            string pagina = Obtener("RunApp.aspx");
            Assert.Contains("name=\"btnReporte\"", pagina);

            // The btnGestionRep click answers with form "t" instead of the page, so Seguir has to
            // post that form to reach the list.
            string gestion = Seguir(Pulsar("RunApp.aspx", pagina, "btnGestionRep"));
            Assert.Contains("<option value=\"0\">Seleccione un tipo de aviso</option>", gestion);
            Assert.Contains("<option value=\"3\">Aviso de privacidad para empleados</option>", gestion);
        }

        [Fact]
        public void GestionAviso_SinPermisoGeneralLlevaAAcceso()
        {
            // This is the same post that Gestion() makes, with a different user, and here the page
            // is expected to show lbError in place of the list.
            string pagina = Publicar("GestionAviso.aspx", Campos("Aviso", "Carro", "Usuario", "7654321"));
            Assert.Contains("<span id=\"lbError\">El usuario no tiene permiso", pagina);
        }

        [Fact]
        public void Recargar_MuestraElArchivoDelAvisoOAvisa()
        {
            string gestion = Gestion();
            // Option values 1, 0, 3 and 4 each lead to a different result: the file content, a
            // prompt to select, no permission, and the unexpected error.
            Assert.Contains(Clientes, Contenido(Pulsar("GestionAviso.aspx", gestion, "RecargarC", "Avisos", "1")));
            Assert.StartsWith("<script language=javascript>alert('Favor de seleccionar un aviso');</script>",
                Pulsar("GestionAviso.aspx", gestion, "RecargarC", "Avisos", "0"));
            Assert.StartsWith("<script language=javascript>alert('Usuario sin permisos');</script>",
                Pulsar("GestionAviso.aspx", gestion, "RecargarC", "Avisos", "3"));
            Assert.StartsWith(ErrorInesperado, Pulsar("GestionAviso.aspx", gestion, "RecargarC", "Avisos", "4"));
        }

        [Fact]
        public void Guardar_EscribeElContenidoEditadoYLoRecarga()
        {
            // A new Guid makes the text unique on each run, so the asserts can't pass on content
            // left by an earlier run.
            string editado = "<p>Texto <b>" + Guid.NewGuid() + "</b></p>";
            string pagina = Pulsar("GestionAviso.aspx", Gestion(), "GuardarC", "Avisos", "2", "hdfContenido", editado);
            Assert.Equal(editado, Contenido(pagina).Trim());
            // Reloading from a new Gestion page shows that the text was stored, not only echoed
            // back in the response.
            Assert.Equal(editado, Contenido(Pulsar("GestionAviso.aspx", Gestion(), "RecargarC", "Avisos", "2")).Trim());
            Assert.StartsWith(ErrorInesperado, Pulsar("GestionAviso.aspx", Gestion(), "GuardarC", "Avisos", "4", "hdfContenido", editado));
        }

        [Fact]
        public void Previsualizar_LlevaAReporteConEditar()
        {
            string pagina = Pulsar("GestionAviso.aspx", Gestion(), "Button1", "Avisos", "1");
            Assert.StartsWith("<form name=t id=t action=Reporte.aspx method=post ><input type=\"hidden\" name=\"Aviso\" value=\"1\"/>"
                + "<input type=\"hidden\" name=\"Usuario\" value=\"1234567\"/><input type=\"hidden\" name=\"Gestion\" value=\"1\"/></form>", pagina);

            string reporte = Seguir(pagina);
            // Newlines become spaces because "." in the pattern doesn't match "\n" without
            // Singleline, and the pattern checks the order of title, heading and text.
            Assert.Matches("Avisos de privacidad</span>.*Aviso de privacidad</span>.*" + Clientes + ".*Sus datos personales", reporte.Replace("\n", " "));
            Assert.Contains("name=\"EditarC\"", reporte);
        }

        [Fact]
        public void Reporte_DesdeRunAppSinEditar()
        {
            // No Gestion field is posted here, which is why EditarC must be absent.
            string reporte = Pulsar("RunApp.aspx", Obtener("RunApp.aspx"), "btnReporte");
            Assert.Contains("<span id=\"pnlTitulo\">", reporte);
            Assert.DoesNotContain("EditarC", reporte);
        }

        [Fact]
        public void Editar_VuelveAGestionConElMismoAviso()
        {
            // Posting Gestion=1 is what makes the report offer EditarC.
            string reporte = Publicar("Reporte.aspx", Campos("Aviso", "2", "Usuario", "1234567", "Gestion", "1"));
            string gestion = Seguir(Pulsar("Reporte.aspx", reporte, "EditarC"));
            Assert.Contains("<option selected=\"selected\" value=\"2\">", gestion);
            Assert.Contains("value=\"1234567\"", gestion);
        }

        [Fact]
        public void ErrorLog_AgregaElErrorDeUnAvisoSinArchivo()
        {
            // The path is relative to the test's working directory, and the value comes from the
            // first add element whose key is ArchivoError.
            string archivo = XDocument.Load("../../../../src/Web.config").Descendants("add")
                .First(a => (string)a.Attribute("key") == "ArchivoError").Attribute("value").Value;
            long antes = File.Exists(archivo) ? new FileInfo(archivo).Length : 0;

            string reporte = Publicar("Reporte.aspx", Campos("Aviso", "4", "Usuario", "1234567"));
            Assert.Contains("<span id=\"pnlPie\">", reporte);

            string agregado = File.ReadAllText(archivo).Substring((int)antes);
            Assert.Contains("Error en mandar los datos a la base de datos SOLIDA", agregado);
            Assert.Contains("DirectoryNotFoundException", agregado);
        }

        // GestionAviso de 1234567 tal como la abre RunApp.
        static string Gestion()
        {
            return Publicar("GestionAviso.aspx", Campos("Aviso", "Carro", "Usuario", "1234567"));
        }

        static string Contenido(string pagina)
        {
            // The lazy group stops at the first "</span>" that is followed by optional whitespace
            // and "</div>", so inner spans stay in the result. It returns "" when nothing matches.
            return Regex.Match(pagina, "<span id=\"lblContenido\" contenteditable=\"true\">(.*?)</span>\\s*</div>", RegexOptions.Singleline).Groups[1].Value;
        }

        // Lo que envía el navegador al pulsar un botón: los campos ocultos de la página, el botón y los valores dados.
        static string Pulsar(string destino, string pagina, string boton, params string[] valores)
        {
            NameValueCollection campos = CamposOcultos(pagina);
            NameValueCollection dados = Campos(valores);
            // Given values replace hidden fields that have the same name.
            foreach (string nombre in dados)
            {
                campos[nombre] = dados[nombre];
            }
            // The button's name is used as both key and value, as a submit input would send it.
            campos[boton] = boton;
            return Publicar(destino, campos);
        }

        // Lo que hace el navegador con el formulario "t" que la página escribe antes de su HTML: lo envía.
        static string Seguir(string pagina)
        {
            // If "</form>" is missing, IndexOf gives -1 and Substring throws
            // ArgumentOutOfRangeException.
            string formulario = pagina.Substring(0, pagina.IndexOf("</form>"));
            Assert.StartsWith("<form name=t id=t action=", formulario);
            // The action attribute has no quotes, so \S+ reads up to the next whitespace.
            return Publicar(Regex.Match(formulario, "action=(\\S+)").Groups[1].Value, CamposOcultos(formulario));
        }

        static NameValueCollection CamposOcultos(string html)
        {
            NameValueCollection campos = new NameValueCollection();
            // Only tags that start exactly with type="hidden" are matched, and a later field with
            // the same name replaces an earlier one.
            foreach (Match campo in Regex.Matches(html, "<input type=\"hidden\"[^>]*>"))
            {
                // Values are HTML-decoded so the request carries the raw text a browser would
                // send.
                campos[Regex.Match(campo.Value, "name=\"([^\"]*)\"").Groups[1].Value] =
                    WebUtility.HtmlDecode(Regex.Match(campo.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            }
            return campos;
        }

        static NameValueCollection Campos(params string[] valores)
        {
            NameValueCollection campos = new NameValueCollection();
            // Arguments are read as name/value pairs: an odd count throws
            // IndexOutOfRangeException, and a repeated name keeps its last value.
            for (int i = 0; i < valores.Length; i += 2)
            {
                campos[valores[i]] = valores[i + 1];
            }
            return campos;
        }

        static string Obtener(string pagina)
        {
            using (WebClient cliente = new WebClient())
            {
                // The bytes are decoded as UTF-8 whatever charset the response declares.
                return Encoding.UTF8.GetString(cliente.DownloadData(Sitio + pagina));
            }
        }

        static string Publicar(string pagina, NameValueCollection campos)
        {
            using (WebClient cliente = new WebClient())
            {
                // UploadValues sends the fields as a urlencoded POST and returns the response
                // body.
                return Encoding.UTF8.GetString(cliente.UploadValues(Sitio + pagina, campos));
            }
        }
    }
}
