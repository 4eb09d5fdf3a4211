// Reemplazo de BGErrorRep de la biblioteca BGClases del fabricante, escrito a partir de sus
// llamadas en las páginas: agrega el mensaje y la excepción al archivo de errores.
using System;
using System.IO;

namespace BGClases
{
    public class BGErrorRep
    {
        public void Agregar(Exception ex, string mensaje, string archivo)
        {
            File.AppendAllText(archivo, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + mensaje + Environment.NewLine + ex + Environment.NewLine);
        }
    }
}
