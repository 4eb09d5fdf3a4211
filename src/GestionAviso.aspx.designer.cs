namespace AvisosPrivacidad {
    
    
    public partial class GestionAviso {
        
        /// <summary>
        /// form1 control.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificar, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// Avisos control.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificar, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.DropDownList Avisos;
        
        /// <summary>
        /// RecargarC control.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificar, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button RecargarC;
        
        /// <summary>
        /// Button1 control.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificar, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button Button1;
        
        /// <summary>
        /// GuardarC control.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificar, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button GuardarC;
        
        /// <summary>
        /// hdfContenido control.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificar, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdfContenido;
        
        /// <summary>
        /// hdfUsuario control.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificar, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.HiddenField hdfUsuario;
        
        /// <summary>
        /// lblContenido control.
        /// </summary>
        /// <remarks>
        /// Campo generado automáticamente.
        /// Para modificar, mueva la declaración de campo del archivo del diseñador a un archivo de código subyacente.
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label lblContenido;
    }
}
