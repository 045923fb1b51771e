namespace EmptyWebApp
{
    public partial class Departamentos
    {
        protected global::System.Web.UI.WebControls.GridView gvDepartamentos;

        protected global::System.Web.UI.WebControls.TextBox txtNombreDepto;

        protected global::System.Web.UI.WebControls.Button btnGuardar;

        protected global::System.Web.UI.WebControls.Button btnActualizar;

        protected global::System.Web.UI.WebControls.HiddenField hfIdDepto;

        protected global::System.Web.UI.WebControls.Label lblMensaje;
    }
}
