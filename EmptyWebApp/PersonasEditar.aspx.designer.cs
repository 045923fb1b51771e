namespace EmptyWebApp
{
    public partial class PersonasEditar
    {
        protected global::System.Web.UI.WebControls.TextBox txtNombre;

        protected global::System.Web.UI.WebControls.TextBox txtCedulaNumero;

        protected global::System.Web.UI.WebControls.DropDownList ddlDepartamentos;

        protected global::System.Web.UI.WebControls.DropDownList ddlMunicipios;
    }
}
