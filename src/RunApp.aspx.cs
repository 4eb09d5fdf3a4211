/*
 * Starts the other pages without a real sign-in. One button posts fixed Aviso and Usuario values
 * to GestionAviso through a self-submitting form; the other redirects to Reporte.aspx with no
 * request values, so Reporte looks up notice 0 and hides its edit button.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BGClases;

namespace AvisosPrivacidad
{
    public partial class RunApp : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnGestionRep_Click(object sender, EventArgs e)
        {
            // The form is written into the response and submitted by the script that follows,
            // which finds it by its id t.
            string formCuestionario = "<form name=t id=t action=GestionAviso.aspx method=post >";
            formCuestionario += "<input type=\"hidden\" name=\"Aviso\" value=\"Carro\"/>";
            formCuestionario += "<input type=\"hidden\" name=\"Usuario\" value=\"1234567\"/>";
            formCuestionario += "</form>";
            Response.Write(formCuestionario);
            Response.Write("<script> t.submit(); </script>");
        }

        protected void btnReporte_Click(object sender, EventArgs e)
        {
            // No values are passed, so Reporte reads null for Aviso and sends 0 to its path
            // lookup.
            Response.Redirect("Reporte.aspx");
        }
    }
}
