/*
 * Drives the running app over HTTP the way a browser does. Get fetches pages. Post replays a
 * page's ASP.NET hidden fields, such as view state, together with the fields a test sets, which is
 * how each postback reaches the server. Name finds the posted name of a control from its id. The
 * Departamentos and service tests create rows with unique names and delete them at the end, so the
 * seeded data stays as the other tests expect.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace EmptyWebApp.Tests
{
    /// <summary>
    /// The pages and the service as a browser and a form post ask them of the app that
    /// EmptyWebApp/start serves.
    /// </summary>
    public class EmptyWebAppTests
    {
        /// <summary>
        /// Paths are appended straight after this value, so it must end with a slash.
        /// </summary>
        private readonly string url = ConfigurationManager.AppSettings["EmptyWebAppUrl"];

        private string Get(string path)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
                return client.DownloadString(url + path);
        }

        /// <summary>
        /// Posts the page's form back as its browser does: its hidden fields, and the given ones.
        /// </summary>
        private string Post(string path, string page, params string[] fields)
        {
            NameValueCollection form = new NameValueCollection();
            // The pattern expects attributes in the order type, name, id, value. A null page gives
            // no hidden fields, which is how the service calls post plain forms.
            foreach (Match input in Regex.Matches(page ?? "", "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
                form[input.Groups[1].Value] = WebUtility.HtmlDecode(input.Groups[2].Value);
            // fields are taken as name/value pairs, so their count must be even. A given field
            // overwrites a hidden one of the same name.
            for (int i = 0; i < fields.Length; i += 2)
                form[fields[i]] = fields[i + 1];
            using (WebClient client = new WebClient())
                return Encoding.UTF8.GetString(client.UploadValues(url + path, form));
        }

        /// <summary>
        /// The name that a control with the given id posts under.
        /// </summary>
        private static string Name(string page, string id)
        {
            // Returns the control's unique id, such as ctl00$MainContent$txtNombreDepto for
            // txtNombreDepto. The trailing \b stops txtNombre from matching inside txtNombreDepto.
            // If nothing matches, the result is an empty string.
            return Regex.Match(page, @"[\w$]*\$" + id + @"\b").Value;
        }

        [Fact]
        public void MunicipiosOpensInTheMasterWithItsMenuAndTheDate()
        {
            string page = Get("Municipios.aspx");
            Assert.Contains("<h1>Municipios</h1>", page);
            foreach (string linked in new[] { "Departamentos", "Municipios", "Personas", "PersonasEditar" })
                Assert.Contains("<li><a href=\"" + linked + ".aspx\">", page);
            // The label's text is parsed in the test's own culture and must be within five minutes
            // of now.
            DateTime date = DateTime.Parse(Regex.Match(page, "lblFecha\">([^<]*)<").Groups[1].Value, CultureInfo.CurrentCulture);
            Assert.True(Math.Abs((DateTime.Now - date).TotalMinutes) < 5);
        }

        [Fact]
        public void DepartamentosListsAddsSelectsAndUpdates()
        {
            // An eight-hex-digit suffix keeps the name unique across runs, so rows left by earlier
            // runs cannot be mistaken for this one.
            string nombre = "Boyacá " + Guid.NewGuid().ToString("N").Substring(0, 8);
            string page = Get("Departamentos.aspx");
            Assert.Contains("<td>Antioquia</td>", page);
            // Actualizar stays disabled until a row is selected.
            Assert.Contains("disabled=\"disabled\"", Regex.Match(page, "<input[^>]*btnActualizar[^>]*>").Value);

            // Posting the button's name with its value makes the server handle it as the button's
            // click.
            page = Post("Departamentos.aspx", page, Name(page, "txtNombreDepto"), nombre, Name(page, "btnGuardar"), "Guardar");
            Assert.Contains("<td>" + WebUtility.HtmlEncode(nombre) + "</td>", page);

            // The new departamento is the first row; selecting it fills the form for an update.
            page = Post("Departamentos.aspx", page, "__EVENTTARGET", Name(page, "gvDepartamentos"), "__EVENTARGUMENT", "Select$0");
            // The selected row's id comes back in the hidden field.
            string id = Regex.Match(page, "hfIdDepto\" value=\"([0-9]+)\"").Groups[1].Value;
            Assert.Equal(nombre, WebUtility.HtmlDecode(Regex.Match(page, "value=\"([^\"]*)\" name=\"[^\"]*txtNombreDepto\"").Groups[1].Value));
            Assert.DoesNotContain("disabled", Regex.Match(page, "<input[^>]*btnActualizar[^>]*>").Value);

            page = Post("Departamentos.aspx", page, Name(page, "txtNombreDepto"), nombre + " editado", Name(page, "btnActualizar"), "Actualizar");
            // The grid shows the id cell directly before the name cell.
            Assert.Contains("<td>" + id + "</td><td>" + WebUtility.HtmlEncode(nombre) + " editado</td>", page);
            // Deletes the row through the service so the next run starts from the seeded data.
            Post("Servicios/ServicioDepartamentos.asmx/Eliminar", null, "id", id);
        }

        [Fact]
        public void PersonasListsEachWithCedulaMunicipioDepartamentoAndEditLink()
        {
            string page = Get("Personas.aspx");
            // The server encodes accented letters as numeric entities. Persona 2's row ends in its
            // edit link.
            Assert.Matches(@"<td>Carlos P&#233;rez</td>\s*<td>80123456</td>\s*<td>Bogot&#225;</td>\s*<td>Cundinamarca</td>\s*<td><a href=""PersonasEditar.aspx\?id=2"">", page);
            // A persona with no cédula or municipio shows three empty cells.
            Assert.Matches(@"<td>Luisa G&#243;mez</td>\s*<td></td>\s*<td></td>\s*<td></td>", page);
        }

        [Fact]
        public void PersonasEditarLoadsThePersonAndTheMunicipiosOfTheChosenDepartamento()
        {
            string page = Get("PersonasEditar.aspx?id=1");
            // The accented letter may come back raw or encoded, so both forms are accepted.
            Assert.Matches("value=\"Ana Mar(í|&#237;)a Restrepo\" name=\"[^\"]*txtNombre\"", page);
            Assert.Matches("value=\"43512876\" name=\"[^\"]*txtCedulaNumero\"", page);
            Assert.Contains("<option value=\"1\">Antioquia</option>", page);

            // Posting with the dropdown as __EVENTTARGET and value 1 (Antioquia) is the postback a
            // change of selection makes. The page then lists Antioquia's municipios, Envigado
            // before Medellín.
            page = Post("PersonasEditar.aspx?id=1", page, "__EVENTTARGET", Name(page, "ddlDepartamentos"), Name(page, "ddlDepartamentos"), "1");
            Assert.Matches("<option value=\"2\">Envigado</option>\\s*<option value=\"1\">Medell(í|&#237;)n</option>\\s*</select>", page);

            // An id that no persona has opens the form empty.
            page = Get("PersonasEditar.aspx?id=0");
            // With no persona, txtNombre has no value attribute at all.
            Assert.DoesNotMatch("value=\"[^\"]*\" name=\"[^\"]*txtNombre\"", page);
            Assert.Contains("<option value=\"1\">Antioquia</option>", page);
        }

        [Fact]
        public void ServiceAnswersEachMethodOnAFormPost()
        {
            const string service = "Servicios/ServicioDepartamentos.asmx/";
            string nombre = "Servicio " + Guid.NewGuid().ToString("N").Substring(0, 8);
            Post(service + "Crear", null, "nombre", nombre);
            // The name goes into the pattern unescaped. It holds only letters, digits and a space,
            // so it matches literally.
            string id = Regex.Match(Post(service + "ObtenerTodos", null), "<Id>([0-9]+)</Id>\\s*<Nombre>" + nombre + "</Nombre>").Groups[1].Value;
            Assert.NotEmpty(id);

            Post(service + "Editar", null, "id", id, "nombre", nombre + " editado");
            Assert.Contains("<Nombre>" + nombre + " editado</Nombre>", Post(service + "ObtenerUnico", null, "id", id));

            Post(service + "Eliminar", null, "id", id);
            Assert.DoesNotContain("<Nombre>", Post(service + "ObtenerUnico", null, "id", id));
            // An empty name fails on the server. The service answers 500, which WebClient raises
            // as a WebException.
            WebException refused = Assert.Throws<WebException>(() => Post(service + "Crear", null, "nombre", ""));
            Assert.Equal(HttpStatusCode.InternalServerError, ((HttpWebResponse)refused.Response).StatusCode);
        }
    }
}
