/*
 * Tests DepartamentoBL against a SQLite database that each test builds afresh from the app's
 * schema.sql. The tests rely on the schema seeding three departamentos, with Antioquia as id 1.
 * They also rely on ObtenerTodos listing the newest row first.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Xunit;

namespace EmptyWebApp.Tests
{
    /// <summary>
    /// DepartamentoBL on a database made from the app's schema in a folder of each test's own.
    /// </summary>
    public class DepartamentoBLTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own random temp folder
        /// and a fresh database.
        /// </summary>
        public DepartamentoBLTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // Any connection string that uses |DataDirectory| now resolves into the new folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", folder);
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../EmptyWebApp/App_Data/schema.sql"));
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=" + Path.Combine(folder, "EmptyWebApp.db")))
            {
                connection.Open();
                // The whole schema runs as one command, so it must hold both the tables and the
                // seed rows the asserts expect.
                new SQLiteCommand(schema, connection).ExecuteNonQuery();
            }
        }

        private static string[] Nombres(DataSet departamentos)
        {
            return departamentos.Tables[0].Rows.Cast<DataRow>().Select(row => (string)row["Nombre"]).ToArray();
        }

        [Fact]
        public void ListsCreatesEditsGetsAndDeletes()
        {
            DepartamentoBL deptos = new DepartamentoBL();
            deptos.Crear("Boyaca");
            DataSet todos = deptos.ObtenerTodos();
            // The newest row comes first and Antioquia comes last. For example, Boyaca is listed
            // ahead of the three seeded names.
            Assert.Equal(new[] { "Boyaca", "Santander", "Cundinamarca", "Antioquia" }, Nombres(todos));

            // Row 0 is the Boyaca row just created, by the order asserted above.
            int id = Convert.ToInt32(todos.Tables[0].Rows[0]["Id"]);
            deptos.Editar(id, "Boyacá");
            Assert.Equal(new[] { "Boyacá" }, Nombres(deptos.ObtenerUnico(id)));
            Assert.Equal(new[] { "Antioquia" }, Nombres(deptos.ObtenerUnico(1)));

            deptos.Eliminar(id);
            Assert.Empty(Nombres(deptos.ObtenerUnico(id)));
            // Deleting the created row leaves the three seeded departamentos.
            Assert.Equal(3, Nombres(deptos.ObtenerTodos()).Length);
        }

        [Fact]
        public void RefusesAnEmptyOrOverlongName()
        {
            DepartamentoBL deptos = new DepartamentoBL();
            // A blank name counts as missing, the same as null.
            Assert.Throws<ArgumentNullException>(() => deptos.Crear(" "));
            Assert.Throws<ArgumentNullException>(() => deptos.Editar(1, null));
            Assert.Throws<ApplicationException>(() => deptos.Crear(new string('x', 201)));
            Assert.Throws<ApplicationException>(() => deptos.Editar(1, new string('x', 201)));
            // 200 characters is accepted and 201 is refused, so the limit is inclusive.
            deptos.Editar(1, new string('x', 200));
            // Row 1 keeps its place last after the edit.
            Assert.Equal(new[] { "Santander", "Cundinamarca", new string('x', 200) }, Nombres(deptos.ObtenerTodos()));
        }
    }
}
