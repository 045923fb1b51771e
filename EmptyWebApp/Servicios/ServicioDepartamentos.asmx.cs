/*
 * Exposes the five operations of DepartamentoBL as ASMX SOAP methods. Each method forwards its
 * arguments unchanged to the one DepartamentoBL held in a field.
 */
using System.Data;
using System.Threading;
using System.Web.Services;

namespace EmptyWebApp.Servicios
{
    [System.Web.Services.WebService(Namespace = "http://tempuri.org/", Description="Servicio para gestionar <strong>departamentos</strong>")]
    [System.Web.Services.WebServiceBinding(ConformsTo = System.Web.Services.WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class ServicioDepartamentos : System.Web.Services.WebService
    {
        /// <summary>
        /// Created with each service object, so the database is resolved from configuration
        /// whenever ASMX builds an instance.
        /// </summary>
        DepartamentoBL deptos = new DepartamentoBL();

        [WebMethod(Description = "Obtiene todos los departamentos del sistema")]
        public DataSet ObtenerTodos()
        {
            return deptos.ObtenerTodos();
        }


        [WebMethod]
        public void Crear(string nombre)
        {            
            // A blank or over-long name throws inside DepartamentoBL, and ASMX returns that
            // exception to the caller as a SOAP fault.
            deptos.Crear(nombre);
        }

        [WebMethod]
        public void Editar(int id, string nombre)
        {
            Thread.Sleep(2000);
            deptos.Editar(id, nombre);
        }

        [WebMethod]
        public void Eliminar(int id)
        {
            deptos.Eliminar(id);
        }

        [WebMethod]
        public DataSet ObtenerUnico(int id)
        {
            return deptos.ObtenerUnico(id);
        }
    }
}
