/*
 * Master page that writes the server's current local time on every request.
 */
using System;

namespace EmptyWebApp
{
    public partial class Default : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            lblFecha.Text = DateTime.Now.ToString();
        }
    }
}
