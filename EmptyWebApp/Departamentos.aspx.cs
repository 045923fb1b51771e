/*
 * Shows departments in a grid and lets the user add one or rename the selected one. The grid is
 * read through DepartamentoBL, while inserts and updates go straight to SQLite with the DefaultCS
 * connection string. Selecting a row fills a hidden id field and the name box, and the update
 * button then sends both.
 */
using System;
using System.Data.SQLite;

namespace EmptyWebApp
{
    public partial class Departamentos : System.Web.UI.Page
    {
        int contador = 0;
        /// <summary>
        /// Read when the page object is built, so a missing DefaultCS entry makes this throw a
        /// NullReferenceException.
        /// </summary>
        string cadenaDeConexion = System.Configuration.ConfigurationManager.ConnectionStrings["DefaultCS"].ConnectionString;
        private void LlenarDataGrid()
        {
            contador++;
            DepartamentoBL deptos = new DepartamentoBL();
            var dataSetDeptos = deptos.ObtenerTodos();
            gvDepartamentos.DataSource = dataSetDeptos.Tables[0];
            gvDepartamentos.DataBind();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Only the first GET fills the grid; on postbacks the grid comes back from view state.
            if (!Page.IsPostBack)
            {
                LlenarDataGrid();
            }
        }


        protected void btnGuardar_Click(object sender, EventArgs e)
        {


            //Crear nuevo departamento            
            using (SQLiteConnection conexion = new SQLiteConnection(cadenaDeConexion))
            using (SQLiteCommand sentencia = new SQLiteCommand(conexion))
            {
                //crear sentencia paramatrizda
                sentencia.CommandText = "INSERT INTO Departamentos (Nombre) VALUES (@Nombre)";
                sentencia.Parameters.AddWithValue("@Nombre", txtNombreDepto.Text);

                //insertar
                conexion.Open();
                sentencia.ExecuteNonQuery();
                conexion.Close();            
            }


            // Redirecting turns the postback into a new GET, so a refresh cannot repeat the write
            // and the grid is rebound.
            Response.Redirect("~/Departamentos.aspx");
                       
        }

        /// <summary>
        /// Cell 1 must hold the id and cell 2 the name. Bound cell text is HTML-encoded, so
        /// decoding turns &amp;amp; back into &amp;.
        /// </summary>
        protected void gvDepartamentos_SelectedIndexChanged(object sender, EventArgs e)
        {
            //obtener el id
            int filaSeleccionada = gvDepartamentos.SelectedIndex;
            //ID
            hfIdDepto.Value = gvDepartamentos.Rows[filaSeleccionada].Cells[1].Text;
            //Nombre
            txtNombreDepto.Text = Server.HtmlDecode(gvDepartamentos.Rows[filaSeleccionada].Cells[2].Text);
            //habilitar el boton de actualizar
            btnActualizar.Enabled = true;
               
        }

        protected void btnActualizar_Click(object sender, EventArgs e)
        {
            using (SQLiteConnection conexion = new SQLiteConnection(cadenaDeConexion))
            using (SQLiteCommand sentencia = new SQLiteCommand(conexion))
            {
                sentencia.CommandText = "UPDATE Departamentos SET Nombre = @Nombre WHERE Id = @Id";
                sentencia.Parameters.AddWithValue("@Nombre", txtNombreDepto.Text);
                sentencia.Parameters.AddWithValue("@Id", hfIdDepto.Value);

                conexion.Open();
                sentencia.ExecuteNonQuery();
                conexion.Close();
            }

            Response.Redirect("~/Departamentos.aspx");
        }
    }
}
