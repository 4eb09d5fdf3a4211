/*
 * Shows the text file linked to a notice and can send the user back to GestionAviso to edit it. On
 * the first request, Page_Load copies the posted Aviso, Usuario and Gestion values into hidden
 * fields, which are posted back with the form. The edit button is visible only when Gestion is
 * "1", the value GestionAviso's preview sends. On every load, postbacks included, the page
 * resolves the file path through CONSULTA_PATH and renders the file into pnlContenido, keeping a
 * status string that prefixes any logged error. EditarC_Click posts the stored notice and user
 * back to GestionAviso.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Collections.Generic;
using System.Web.Services;
using BGClases;
using System.Data.Common;

namespace AvisosPrivacidad
{
    public partial class Reporte : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if(!IsPostBack)
            {
                // Copied only on the first request; on postbacks the hidden fields keep these
                // values because they are posted back with the form.
                hdfAviso.Value = Request["Aviso"];
                hdfUsuario.Value = Request["Usuario"];
                hdfGestion.Value = Request["Gestion"];
            }
            // Visibility is re-evaluated on every load from the stored Gestion value, so a
            // postback keeps the button's state.
            if(hdfGestion.Value.Equals("1"))
            {
                EditarC.Visible = true;
            }else
            {
                EditarC.Visible = false;
            }

            // Each step updates Estatus before it runs, so the logged message shows how far the
            // try block got; for example, a file that cannot be opened is logged with the prefix
            // "en dparegreso.count 002".
            string Estatus = "inicio";
            Dictionary<int, string> Errores = new Dictionary<int, string>();

            string strOraConexion = ConfigurationManager.ConnectionStrings["ConexionSolida"].ConnectionString;
            string strOraProvider = ConfigurationManager.ConnectionStrings["ConexionSolida"].ProviderName;
            string strArchivoErr = ConfigurationManager.AppSettings["ArchivoError"];
            BgConexion oraConexion = new BgConexion(strOraConexion, strOraProvider, strArchivoErr);

            List<DbParameter> DPaOra = new List<DbParameter>();
            Dictionary<string, string> DicRegOra = new Dictionary<string, string>();

            try
            {
                DbParameter ParametroOra;
                Estatus = "Declaracion de parametros";
                ParametroOra = new System.Data.OracleClient.OracleParameter("P_AVISO", System.Data.OracleClient.OracleType.Number);
                ParametroOra.Direction = ParameterDirection.Input;
                ParametroOra.Size = 100;
                // This reads the request rather than hdfAviso, so on a postback the notice comes
                // from whatever the request carries under the name Aviso. A missing value is sent
                // as 0, as after RunApp's plain redirect. A non-numeric value throws while Estatus
                // still reads "Declaracion de parametros".
                ParametroOra.Value = !string.IsNullOrEmpty(Request["Aviso"]) ? int.Parse(Request["Aviso"]) : 0;
                DPaOra.Add(ParametroOra);

                ParametroOra = new System.Data.OracleClient.OracleParameter("P_PATH", System.Data.OracleClient.OracleType.VarChar);
                // The value is read back from the returned dictionary under the key P_PATH.
                ParametroOra.Direction = ParameterDirection.InputOutput;
                ParametroOra.Size = 100;
                DPaOra.Add(ParametroOra);

                ParametroOra = new System.Data.OracleClient.OracleParameter("P_MENSAJE", System.Data.OracleClient.OracleType.VarChar);
                ParametroOra.Direction = ParameterDirection.InputOutput;
                ParametroOra.Size = 100;
                DPaOra.Add(ParametroOra);

                Estatus = "Antes de executecommanddata";
                DicRegOra = oraConexion.ExecuteCommandData("PK_AVISOS_PRIVACIDAD.CONSULTA_PATH", DPaOra);
                Estatus = "Despues de executecommanddata";
                // An empty result dictionary queues the "no values" alert instead of showing
                // content.
                if (DicRegOra.Count > 0)
                {
                    Estatus = "en dparegreso.count";
                    string Ruta = DicRegOra["P_PATH"].ToString();
                    Estatus = "en dparegreso.count 001";
                    if (!string.IsNullOrEmpty(Ruta))
                    {
                        Estatus = "en dparegreso.count 002";
                        StreamReader sr = new System.IO.StreamReader(Ruta);
                        Estatus = "en dparegreso.count 003";
                        // Label.Text is rendered without HTML encoding, so markup in the file
                        // displays as markup.
                        pnlContenido.Text = sr.ReadToEnd();
                        Estatus = "en dparegreso.count 004";
                        sr.Close();
                        Estatus = "en dparegreso.count 005";
                    }
                    else
                    {
                        Estatus = "en dparegreso.count 006";
                        // An empty path shows an empty content area and raises no alert.
                        pnlContenido.Text = "";
                        Estatus = "en dparegreso.count 007";
                    }
                }
                else
                {
                    Estatus = "en dparegreso.count 008";
                    Errores.Add(1, "Error inesperado contacte al administrador (La base de datos no regreso valores)");
                    Estatus = "en dparegreso.count 009";
                }
                Estatus += " Termino sin error";
            }
            catch (Exception ex)
            {
                BGErrorRep RepErr = new BGErrorRep();
                // The status text is prepended directly, with no separator, to the fixed context
                // message written to the error file.
                RepErr.Agregar(ex, Estatus + "Error en mandar los datos a la base de datos SOLIDA", strArchivoErr);
                Errores.Add(1, "Error inesperado contacte al administrador la BD no regreso Datos");
            }
            if (Errores.Count > 0)
            {
                // Written into the response before the page's rendered output, so the alert
                // appears alongside whatever content was loaded.
                Response.Write("<script language=javascript>alert('" + Errores[1] + "');</script>");
            }
        }

        /// <summary>
        /// Posts the stored notice and user back to GestionAviso through a self-submitting hidden
        /// form. No Gestion field is sent; GestionAviso applies its own general permission check on
        /// load.
        /// </summary>
        protected void EditarC_Click(object sender, EventArgs e)
        {
            string formCuestionario = "<form name=t id=t action=GestionAviso.aspx method=post >";
            // Values come from the hidden fields rather than the request, so they still hold the
            // first request's values on this postback.
            formCuestionario = formCuestionario + "<input type=\"hidden\" name=\"Aviso\" value=\"" + HttpUtility.HtmlAttributeEncode(hdfAviso.Value.ToString()) + "\"/>";
            formCuestionario = formCuestionario + "<input type=\"hidden\" name=\"Usuario\" value=\"" + HttpUtility.HtmlAttributeEncode(hdfUsuario.Value.ToString()) + "\"/>";
            formCuestionario += "</form>";
            Response.Write(formCuestionario);
            Response.Write("<script> t.submit(); </script>");
        }
        /// <summary>
        /// Same check as GestionAviso's version, except that the notice id comes from hdfAviso. An
        /// empty value is sent as 0, and any exception or a P_EXISTE other than 1 gives false.
        /// </summary>
        protected bool Existe_Permiso_Aviso()
        {
            bool EsPermitido = false;
            Dictionary<int, string> Errores = new Dictionary<int, string>();

            string strOraConexion = ConfigurationManager.ConnectionStrings["ConexionSolida"].ConnectionString;
            string strOraProvider = ConfigurationManager.ConnectionStrings["ConexionSolida"].ProviderName;
            string strArchivoErr = ConfigurationManager.AppSettings["ArchivoError"];
            BgConexion oraConexion = new BgConexion(strOraConexion, strOraProvider, strArchivoErr);

            List<DbParameter> DPaOra = new List<DbParameter>();
            Dictionary<string, string> DicRegOra = new Dictionary<string, string>();

            try
            {
                DbParameter ParametroOra;

                ParametroOra = new System.Data.OracleClient.OracleParameter("P_AVISO", System.Data.OracleClient.OracleType.Number);
                ParametroOra.Direction = ParameterDirection.Input;
                ParametroOra.Size = 100;
                ParametroOra.Value = !string.IsNullOrEmpty(hdfAviso.Value) ? int.Parse(hdfAviso.Value) : 0;
                DPaOra.Add(ParametroOra);

                ParametroOra = new System.Data.OracleClient.OracleParameter("P_USUARIO", System.Data.OracleClient.OracleType.VarChar);
                ParametroOra.Direction = ParameterDirection.Input;
                ParametroOra.Size = 100;
                ParametroOra.Value = hdfUsuario.Value;
                DPaOra.Add(ParametroOra);

                ParametroOra = new System.Data.OracleClient.OracleParameter("P_EXISTE", System.Data.OracleClient.OracleType.VarChar);
                ParametroOra.Direction = ParameterDirection.Output;
                ParametroOra.Size = 100;
                DPaOra.Add(ParametroOra);

                ParametroOra = new System.Data.OracleClient.OracleParameter("P_MENSAJE", System.Data.OracleClient.OracleType.VarChar);
                ParametroOra.Direction = ParameterDirection.Output;
                ParametroOra.Size = 100;
                DPaOra.Add(ParametroOra);


                DicRegOra = oraConexion.ExecuteCommandData("PK_AVISOS_PRIVACIDAD.CONSULTA_PERMISO_AVISO", DPaOra);

                if (DicRegOra.Count > 0)
                {
                    // The flag is parsed from text; only exactly 1 grants permission.
                    if (int.Parse(DicRegOra["P_EXISTE"]) == 1)
                    {
                        EsPermitido = true;
                    }

                }
                else
                {
                    EsPermitido = false;
                }
            }
            catch (Exception)
            {
                EsPermitido = false;
            }

            return EsPermitido;
        }
    }
}
