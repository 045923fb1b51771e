namespace EmptyWebApp
{
    public partial class Personas
    {
        protected global::System.Web.UI.WebControls.Repeater repPersonas;
    }
}
