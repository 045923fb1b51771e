/*
 * Page whose load handler is empty, so it runs no code.
 */
using System;

namespace EmptyWebApp
{
    public partial class Municipios : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
