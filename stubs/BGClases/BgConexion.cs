// Reemplazo de BgConexion de la biblioteca BGClases del fabricante, escrito a partir de sus
// llamadas en las páginas: ejecuta los procedimientos de la base por el proveedor que
// DbProviderFactories registra con el nombre que da Web.config.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace BGClases
{
    /// <summary>
    /// Runs stored procedures through the factory that DbProviderFactories gives for the provider
    /// name, copying each parameter's name, direction and value into a new command. FillDataTable
    /// returns the result rows, and ExecuteCommandData returns each output or return parameter's
    /// value as a string keyed by its name.
    /// </summary>
    public class BgConexion
    {
        private DbProviderFactory Proveedor;
        private string Cadena;

        public BgConexion(string cadena, string proveedor, string archivoError)
        {
            Proveedor = DbProviderFactories.GetFactory(proveedor);
            Cadena = cadena;
        }

        public DataTable FillDataTable(string procedimiento, List<DbParameter> parametros)
        {
            DataTable tabla = new DataTable();
            using (DbConnection conexion = Proveedor.CreateConnection())
            {
                DbDataAdapter adaptador = Proveedor.CreateDataAdapter();
                adaptador.SelectCommand = CrearComando(conexion, procedimiento, parametros);
                adaptador.Fill(tabla);
            }
            return tabla;
        }

        public bool ValidateDataTable(DataTable tabla)
        {
            return tabla != null && tabla.Rows.Count > 0;
        }

        public Dictionary<string, string> ExecuteCommandData(string procedimiento, List<DbParameter> parametros)
        {
            Dictionary<string, string> valores = new Dictionary<string, string>();
            using (DbConnection conexion = Proveedor.CreateConnection())
            {
                DbCommand comando = CrearComando(conexion, procedimiento, parametros);
                conexion.Open();
                comando.ExecuteNonQuery();
                foreach (DbParameter parametro in comando.Parameters)
                {
                    if (parametro.Direction != ParameterDirection.Input)
                    {
                        valores[parametro.ParameterName] = parametro.Value.ToString();
                    }
                }
            }
            return valores;
        }

        // Un parámetro de otro proveedor no entra en el comando: se pasa su nombre, dirección y valor.
        private DbCommand CrearComando(DbConnection conexion, string procedimiento, List<DbParameter> parametros)
        {
            conexion.ConnectionString = Cadena;
            DbCommand comando = conexion.CreateCommand();
            comando.CommandText = procedimiento;
            comando.CommandType = CommandType.StoredProcedure;
            foreach (DbParameter original in parametros)
            {
                DbParameter parametro = comando.CreateParameter();
                parametro.ParameterName = original.ParameterName;
                parametro.Direction = original.Direction;
                parametro.Value = original.Value ?? DBNull.Value;
                comando.Parameters.Add(parametro);
            }
            return comando;
        }
    }
}
