/*
 * Lets a user pick a privacy notice from a dropdown and then view, overwrite or preview the text
 * file that the database links to it. On the first request, Page_Load stores the requested user in
 * hdfUsuario and checks a general permission through a stored procedure. If the check passes, it
 * fills the dropdown from another procedure and selects the requested notice; if it fails, it
 * redirects to Acceso.aspx. Each button handler first calls Existe_Permiso_Aviso with the selected
 * notice and that user. Reload and save then resolve the file path through CONSULTA_PATH; save
 * writes hdfContenido to the file and reruns the reload handler, while preview posts the selection
 * to Reporte.aspx.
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
using BGClases;
using System.Data.Common;

namespace AvisosPrivacidad
{
    public partial class GestionAviso : System.Web.UI.Page
    {
        /// <summary>
        /// Does its work only on the first request; on postbacks it does nothing, so the button
        /// handlers depend on the dropdown items and hdfUsuario keeping the values set here.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // This must come before Existe_Permiso_Gral, which reads the user from hdfUsuario
                // rather than from the request. The same hidden field also feeds every later
                // permission check and the preview form.
                hdfUsuario.Value = Request["Usuario"];
                if(Existe_Permiso_Gral())
                {

                    // Only key 1 is ever added, and each path adds at most once, so the alert
                    // below can read Errores[1] whenever the count is nonzero.
                    Dictionary<int, string> Errores = new Dictionary<int, string>();

                    // Each handler builds its own connection wrapper from the ConexionSolida
                    // connection string and provider, plus the error-log file path taken from
                    // AppSettings.
                    string strOraConexion = ConfigurationManager.ConnectionStrings["ConexionSolida"].ConnectionString;
                    string strOraProvider = ConfigurationManager.ConnectionStrings["ConexionSolida"].ProviderName;
                    string strArchivoErr = ConfigurationManager.AppSettings["ArchivoError"];
                    BgConexion oraConexion = new BgConexion(strOraConexion, strOraProvider, strArchivoErr);

                    List<DbParameter> DPaOra = new List<DbParameter>();
                    DataTable dtsOra = new DataTable();

                    try
                    {
                        DbParameter ParametroOra;

                        // Output cursor; its rows are what FillDataTable returns as the table
                        // examined below.
                        ParametroOra = new System.Data.OracleClient.OracleParameter("P_AVISOS", System.Data.OracleClient.OracleType.Cursor);
                        ParametroOra.Direction = ParameterDirection.Output;
                        ParametroOra.Size = 100;
                        ParametroOra.Value = Avisos.Text;
                        DPaOra.Add(ParametroOra);

                        ParametroOra = new System.Data.OracleClient.OracleParameter("P_USUARIO", System.Data.OracleClient.OracleType.Number);
                        ParametroOra.Direction = ParameterDirection.Input;
                        ParametroOra.Size = 100;
                        ParametroOra.Value = hdfUsuario.Value;
                        DPaOra.Add(ParametroOra);

                        // Declared as an output of the procedure; this method never reads it.
                        ParametroOra = new System.Data.OracleClient.OracleParameter("P_MENSAJE", System.Data.OracleClient.OracleType.VarChar);
                        ParametroOra.Direction = ParameterDirection.Output;
                        ParametroOra.Size = 100;
                        DPaOra.Add(ParametroOra);


                        // Runs the package procedure with the three parameters in the order they
                        // were added.
                        dtsOra = oraConexion.FillDataTable("PK_AVISOS_PRIVACIDAD.CONSULTA_AVISOS", DPaOra);

                        // The list is rebuilt only when ValidateDataTable accepts the result;
                        // otherwise the dropdown keeps whatever items it already had and an alert
                        // is queued.
                        if (oraConexion.ValidateDataTable(dtsOra))
                        {
                            // Clearing first prevents duplicate items if the list already holds
                            // entries.
                            Avisos.Items.Clear();
                            foreach (DataRow dr in dtsOra.Rows)
                            {
                                // Item text is DESCRIPCION and item value is ID; later handlers
                                // pass that value through int.Parse, so a non-numeric ID ends in
                                // the catch path there.
                                ListItem oLista = new ListItem(dr["DESCRIPCION"].ToString(), dr["ID"].ToString());
                                Avisos.Items.Add(oLista);
                            }
                            // The placeholder uses value "0" at index 0. The button handlers test
                            // for "0" to choose the "select a notice" alert over the "no
                            // permission" one.
                            ListItem oli = new ListItem("Seleccione un tipo de aviso", "0");
                            Avisos.Items.Insert(0, oli);
                            // Setting Text selects the item whose value matches the request. A
                            // null value clears the selection, while a value absent from the items
                            // throws; that exception is logged and reported by the catch below.
                            Avisos.Text = Request["Aviso"];
                        }
                        else
                        {
                            Errores.Add(1, "Error inesperado contacte al administrador (La base de datos no regreso valores)");
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception is logged to the configured error file with a fixed
                        // context message, and the user sees only the generic text.
                        BGErrorRep RepErr = new BGErrorRep();
                        RepErr.Agregar(ex, "Error en mandar los datos a la base de datos SOLIDA", strArchivoErr);
                        Errores.Add(1, "Error inesperado contacte al administrador la BD no regreso Datos");
                    }
                    if (Errores.Count > 0)
                    {
                        // Writes the alert script straight into the response, ahead of the page's
                        // own rendered markup.
                        Response.Write("<script language=javascript>alert('" + Errores[1] + "');</script>");
                    }
                }else
                {
                    // Passing false keeps the current request from being ended by an exception, so
                    // the rest of the page lifecycle still runs before the redirect takes effect.
                    Response.Redirect("Acceso.aspx",false);
                }
            }
        }

        private void Guardar()
        {
        }

        private static void Recargar()
        {

        }

        /// <summary>
        /// Reloads the selected notice's file into lblContenido. It also runs as a follow-up call
        /// from GuardarC_Click with null arguments, which is harmless because neither argument is
        /// read. When the permission check fails, the message depends on whether the placeholder is
        /// selected.
        /// </summary>
        protected void RecargarC_Click(object sender, EventArgs e)
        {
            if(Existe_Permiso_Aviso())
            {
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
                    // An empty selection is sent as 0. A non-numeric value makes int.Parse throw,
                    // and that exception is handled by the catch below.
                    ParametroOra.Value = !string.IsNullOrEmpty(Avisos.SelectedValue) ? int.Parse(Avisos.SelectedValue) : 0;
                    DPaOra.Add(ParametroOra);

                    ParametroOra = new System.Data.OracleClient.OracleParameter("P_PATH", System.Data.OracleClient.OracleType.VarChar);
                    // Only an output parameter; the path is read back from the returned dictionary
                    // by the name P_PATH.
                    ParametroOra.Direction = ParameterDirection.Output;
                    ParametroOra.Size = 100;
                    DPaOra.Add(ParametroOra);

                    ParametroOra = new System.Data.OracleClient.OracleParameter("P_MENSAJE", System.Data.OracleClient.OracleType.VarChar);
                    ParametroOra.Direction = ParameterDirection.Output;
                    ParametroOra.Size = 100;
                    DPaOra.Add(ParametroOra);


                    // ExecuteCommandData returns the output values in a dictionary, which the code
                    // reads by parameter name.
                    DicRegOra = oraConexion.ExecuteCommandData("PK_AVISOS_PRIVACIDAD.CONSULTA_PATH", DPaOra);

                    // An empty dictionary is treated as the database returning nothing, which
                    // produces the first alert text.
                    if (DicRegOra.Count > 0)
                    {
                        // If P_PATH is missing from the dictionary, the indexer throws and the
                        // catch path reports the generic error.
                        string Ruta = DicRegOra["P_PATH"].ToString();

                        if(!string.IsNullOrEmpty(Ruta))
                        {
                            // Reads the whole file as text. Label.Text is emitted without HTML
                            // encoding, so markup in the file is rendered as markup.
                            StreamReader sr = new System.IO.StreamReader(Ruta);
                            lblContenido.Text = sr.ReadToEnd();
                            sr.Close();
                        }
                        else
                        {
                            // An empty path clears the display rather than keeping the previous
                            // notice's text.
                            lblContenido.Text = "";
                        }
                    }
                    else
                    {
                        Errores.Add(1, "Error inesperado contacte al administrador (La base de datos no regreso valores)");
                    }
                }
                catch (Exception ex)
                {
                    BGErrorRep RepErr = new BGErrorRep();
                    RepErr.Agregar(ex, "Error en mandar los datos a la base de datos SOLIDA", strArchivoErr);
                    Errores.Add(1, "Error inesperado contacte al administrador la BD no regreso Datos");
                }
                if (Errores.Count > 0)
                {
                    Response.Write("<script language=javascript>alert('" + Errores[1] + "');</script>");
                }
            }
            else
            {
                // Reached only when the permission check fails; with the placeholder "0" selected
                // the user is told to pick a notice, and otherwise the user is told permission is
                // lacking.
                if (Avisos.Text.Equals("0"))
                {
                    Response.Write("<script language=javascript>alert('Favor de seleccionar un aviso');</script>");
                }
                else
                {
                    Response.Write("<script language=javascript>alert('Usuario sin permisos');</script>");
                }
            }
        }


        /// <summary>
        /// Builds a hidden form that targets Reporte.aspx, writes it into the response and submits
        /// it with script, so the browser posts Aviso, Usuario and Gestion to that page.
        /// </summary>
        protected void PrevisualizarC_Click(object sender, EventArgs e)
        {
            if(Existe_Permiso_Aviso())
            {
                string formCuestionario = "<form name=t id=t action=Reporte.aspx method=post >";
                // Both values are attribute-encoded because they are placed inside double-quoted
                // value attributes.
                formCuestionario = formCuestionario + "<input type=\"hidden\" name=\"Aviso\" value=\"" + HttpUtility.HtmlAttributeEncode(Avisos.SelectedValue) + "\"/>" ;
                formCuestionario = formCuestionario + "<input type=\"hidden\" name=\"Usuario\" value=\"" + HttpUtility.HtmlAttributeEncode(hdfUsuario.Value.ToString()) + "\"/>" ;
                // Gestion=1 is what makes Reporte show its edit button.
                formCuestionario += "<input type=\"hidden\" name=\"Gestion\" value=\"1\"/>";
                formCuestionario += "</form>";
                Response.Write(formCuestionario);
                // The script refers to the form by its id t, so the form must be written before
                // this script.
                Response.Write("<script> t.submit(); </script>");
            }
            else
            {
                if (Avisos.Text.Equals("0"))
                {
                    Response.Write("<script language=javascript>alert('Favor de seleccionar un aviso');</script>");
                }
                else
                {
                    Response.Write("<script language=javascript>alert('Usuario sin permisos');</script>");
                }
            }
        }

        /// <summary>
        /// Overwrites the selected notice's file with the posted hdfContenido value, then shows the
        /// saved text by calling the reload handler.
        /// </summary>
        protected void GuardarC_Click(object sender, EventArgs e)
        {
            if(Existe_Permiso_Aviso())
            {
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
                    // Same rule as in the reload handler: an empty selection becomes 0, and a
                    // non-numeric one throws into the catch below.
                    ParametroOra.Value = !string.IsNullOrEmpty(Avisos.SelectedValue) ? int.Parse(Avisos.SelectedValue) : 0;
                    DPaOra.Add(ParametroOra);

                    ParametroOra = new System.Data.OracleClient.OracleParameter("P_PATH", System.Data.OracleClient.OracleType.VarChar);
                    ParametroOra.Direction = ParameterDirection.Output;
                    ParametroOra.Size = 100;
                    DPaOra.Add(ParametroOra);

                    ParametroOra = new System.Data.OracleClient.OracleParameter("P_MENSAJE", System.Data.OracleClient.OracleType.VarChar);
                    ParametroOra.Direction = ParameterDirection.Output;
                    ParametroOra.Size = 100;
                    DPaOra.Add(ParametroOra);


                    DicRegOra = oraConexion.ExecuteCommandData("PK_AVISOS_PRIVACIDAD.CONSULTA_PATH", DPaOra);

                    if (DicRegOra.Count > 0)
                    {
                        string Ruta = DicRegOra["P_PATH"].ToString();

                        // When the path is empty nothing is written and no message is shown.
                        if (!string.IsNullOrEmpty(Ruta))
                        {
                            // A StreamWriter built from a path creates the file or truncates an
                            // existing one, so the previous content is replaced rather than
                            // appended to.
                            StreamWriter sw = new System.IO.StreamWriter(Ruta);
                            // WriteLine adds a line terminator after the content, so the file ends
                            // with one more newline than hdfContenido holds.
                            sw.WriteLine(hdfContenido.Value.ToString());
                            sw.Close();

                            // The reload handler repeats the permission check and the path lookup
                            // before reading back the file just written.
                            RecargarC_Click(null, null);
                        }

                    }
                    else
                    {
                        Errores.Add(1, "Error inesperado contacte al administrador (La base de datos no regreso valores)");
                    }
                }
                catch (Exception ex)
                {
                    BGErrorRep RepErr = new BGErrorRep();
                    RepErr.Agregar(ex, "Error en mandar los datos a la base de datos SOLIDA", strArchivoErr);
                    Errores.Add(1, "Error inesperado contacte al administrador la BD no regreso Datos");
                }
                if (Errores.Count > 0)
                {
                    Response.Write("<script language=javascript>alert('" + Errores[1] + "');</script>");
                }
            }
            else
            {
                if (Avisos.Text.Equals("0"))
                {
                    Response.Write("<script language=javascript>alert('Favor de seleccionar un aviso');</script>");
                }
                else
                {
                    Response.Write("<script language=javascript>alert('Usuario sin permisos');</script>");
                }
            }
        }

        protected void Avisos_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Returns true only when CONSULTA_PERMISO_AVISO reports P_EXISTE equal to 1 for the
        /// selected notice and hdfUsuario. Any exception, such as a database error, a missing key
        /// or an unparsable flag, yields false without logging. For example, "1" gives true, "0"
        /// gives false, and null makes int.Parse throw, which also gives false.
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
                // For a DropDownList, Text is the selected item's value, so the placeholder sends
                // 0.
                ParametroOra.Value = !string.IsNullOrEmpty(Avisos.Text) ? int.Parse(Avisos.Text) : 0;
                DPaOra.Add(ParametroOra);

                // Here the user is bound as VarChar.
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
                    // The flag arrives as a string and is parsed, so only a value that parses to
                    // exactly 1 grants access.
                    if(int.Parse(DicRegOra["P_EXISTE"]) == 1)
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
        /// <summary>
        /// Same pattern as Existe_Permiso_Aviso, but it sends only the user to
        /// CONSULTA_PERMISO_GRAL. Page_Load calls it before the dropdown is filled, so it cannot
        /// depend on a selected notice.
        /// </summary>
        protected bool Existe_Permiso_Gral()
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


                // The result counts as permitted only if P_EXISTE parses to 1; an empty result or
                // any exception leaves it false.
                DicRegOra = oraConexion.ExecuteCommandData("PK_AVISOS_PRIVACIDAD.CONSULTA_PERMISO_GRAL", DPaOra);

                if (DicRegOra.Count > 0)
                {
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
