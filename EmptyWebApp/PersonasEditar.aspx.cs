/*
 * Edit form for one person. On first load it fills the name and CedulaNumero boxes from the row
 * whose Id is in the query string, and it lists departments in a drop-down. Choosing a department
 * reloads the municipality drop-down with that department's municipalities. Each query runs
 * through SQLiteDataAdapter.Fill, which opens and closes the connection itself.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace EmptyWebApp
{
    public partial class PersonasEditar : System.Web.UI.Page
    {
        string cadenaDeConexion = System.Configuration.ConfigurationManager.ConnectionStrings["DefaultCS"].ConnectionString;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                //1-leer el id que viene por querystring
                //2-buscarla en la BD y pintarla
            
                string idPersona = Request.QueryString["id"];
                // With no id the boxes stay empty. A non-numeric id such as "abc" makes int.Parse
                // throw a FormatException.
                if (idPersona != null)
                {
                    CargarPersona(int.Parse(idPersona));
                }
            
                // Departments load whether or not a person was found, with the highest Id first.
                SQLiteConnection conexion = new SQLiteConnection(cadenaDeConexion);
                SQLiteCommand sentencia = new SQLiteCommand(conexion);

                sentencia.CommandText = "SELECT * FROM Departamentos ORDER BY Id DESC";

                DataTable tablaDepto = new DataTable();
                SQLiteDataAdapter adapterDeptos = new SQLiteDataAdapter(sentencia);
                adapterDeptos.Fill(tablaDepto);

                ddlDepartamentos.DataSource = tablaDepto;
                ddlDepartamentos.DataBind();
            }
        }

        private void CargarPersona(int id)
        {
            SQLiteConnection conexion = new SQLiteConnection(cadenaDeConexion);
            SQLiteCommand sentenciaPersona = new SQLiteCommand(conexion);

            sentenciaPersona.CommandText = "SELECT * FROM Personas WHERE Id = @Id";
            sentenciaPersona.Parameters.AddWithValue("@Id", id);

            DataTable tablaPersona = new DataTable();
            SQLiteDataAdapter adapterPersona = new SQLiteDataAdapter(sentenciaPersona);
            adapterPersona.Fill(tablaPersona);
            // An Id with no matching row leaves both text boxes as they were.
            if (tablaPersona.Rows.Count == 0)
            {
                return;
            }

            txtNombre.Text = tablaPersona.Rows[0]["Nombres"].ToString();

            // Only a non-null CedulaNumero is copied into its box.
            if (tablaPersona.Rows[0]["CedulaNumero"] != DBNull.Value)
            {
                txtCedulaNumero.Text = tablaPersona.Rows[0]["CedulaNumero"].ToString();
            }


        }

        protected void ddlDepartamentos_SelectedIndexChanged(object sender, EventArgs e)
        {
            SQLiteConnection conexion = new SQLiteConnection(cadenaDeConexion);
            SQLiteCommand sentencia = new SQLiteCommand(conexion);

            sentencia.CommandText = "SELECT * FROM Municipios WHERE DepartamentoId = @DepartamentoId ORDER BY Id DESC";

            // SelectedValue is a string that is compared with DepartamentoId. The municipality
            // list is rebuilt from scratch on each change.
            sentencia.Parameters.AddWithValue("@DepartamentoId", ddlDepartamentos.SelectedValue);
    

            DataTable tablaMunicipio = new DataTable();
            SQLiteDataAdapter adapterMunicipio = new SQLiteDataAdapter(sentencia);
            adapterMunicipio.Fill(tablaMunicipio);

            ddlMunicipios.DataSource = tablaMunicipio;
            ddlMunicipios.DataBind();
        }
    }
}
