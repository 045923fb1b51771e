/*
 * Shows every person in a repeater along with the names of their municipality and department. The
 * query runs again on every load, postbacks included.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;

namespace EmptyWebApp
{
    public partial class Personas : System.Web.UI.Page
    {
        string cadenaDeConexion = System.Configuration.ConfigurationManager.ConnectionStrings["DefaultCS"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            //Construir la sentencia SQL            
            var sentenciaSQL = new StringBuilder();
            // Each fragment is padded with trailing spaces so the pieces stay separate words once
            // they are joined.
            sentenciaSQL.Append("SELECT                                       ");
            sentenciaSQL.Append("   Personas.*,                               ");
            // The aliases give the two joined Nombre columns distinct names for the repeater to
            // bind.
            sentenciaSQL.Append("   Municipios.Nombre MunicipioNombre,        ");
            sentenciaSQL.Append("   Departamentos.Nombre DepartamentoNombre   ");
            sentenciaSQL.Append("FROM                                         ");
            sentenciaSQL.Append("   Personas                                   ");
            // The LEFT JOINs keep persons whose municipality or department is missing, with null
            // names in those columns.
            sentenciaSQL.Append("LEFT JOIN Municipios ON                       ");
            sentenciaSQL.Append("   Personas.CedulaMunicipioId = Municipios.Id ");
            sentenciaSQL.Append("LEFT JOIN Departamentos ON                     ");
            sentenciaSQL.Append("   Municipios.DepartamentoId = Departamentos.Id");

            //Enviar la sentencia
            SQLiteConnection conexion = new SQLiteConnection(cadenaDeConexion);
            SQLiteCommand sentencia = new SQLiteCommand(conexion);

            sentencia.CommandText = sentenciaSQL.ToString();
            //adapter

            DataTable tablaPersonas = new DataTable();
            SQLiteDataAdapter adapterPersonas = new SQLiteDataAdapter(sentencia);
            // Fill opens the closed connection for the query and closes it again afterwards.
            adapterPersonas.Fill(tablaPersonas);
            //Mostrar la tabla en el repeater
            repPersonas.DataSource = tablaPersonas;
            repPersonas.DataBind();
            
        }
    }
}
