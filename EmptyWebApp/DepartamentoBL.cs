/*
 * Reads and writes rows of the Departamentos table through an Enterprise Library Database object
 * created once per instance. Crear and Editar first pass the name through ValidarNombre, so a bad
 * name throws before any SQL runs. Every value goes in as a command parameter rather than into the
 * SQL text.
 */
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace EmptyWebApp
{
    public class DepartamentoBL
    {
        Database db;
        public DepartamentoBL()
        {
            // With no argument, the factory returns the database marked as default in the
            // Enterprise Library configuration.
            db = DatabaseFactory.CreateDatabase();
        }

        public DataSet ObtenerTodos()
        {
            var sentencia = db.GetSqlStringCommand("SELECT * FROM Departamentos ORDER BY Id DESC");
            return db.ExecuteDataSet(sentencia);
        }

        /// <summary>
        /// A null, empty or whitespace-only name throws ArgumentNullException. A name of 201
        /// characters throws ApplicationException, while exactly 200 passes.
        /// </summary>
        private void ValidarNombre(string nombre)
        {
            if (string.IsNullOrWhiteSpace(nombre))
            {
                throw new System.ArgumentNullException("nombre");
            }

            if (nombre.Length > 200)
            {
                throw new System.ApplicationException("El nombre no puede superar los 200 caracteres de longitud");
            }
        }

        public void Crear(string nombre)
        {
            ValidarNombre(nombre);

            var sentencia = db.GetSqlStringCommand("INSERT INTO Departamentos (nombre) VALUES (@nombre)");
            db.AddInParameter(sentencia, "@nombre", DbType.String, nombre);
            db.ExecuteNonQuery(sentencia);
        }
        
        public void Editar(int id, string nombre)
        {
            ValidarNombre(nombre);
            var sentencia = db.GetSqlStringCommand("UPDATE Departamentos SET Nombre = @nombre WHERE Id = @id");
            db.AddInParameter(sentencia, "@nombre", DbType.String, nombre);
            db.AddInParameter(sentencia, "@id", DbType.Int32, id);
            db.ExecuteNonQuery(sentencia);
        }        

        public void Eliminar(int id)
        {                        
            var sentencia = db.GetSqlStringCommand("DELETE FROM Departamentos WHERE Id = @id");            
            db.AddInParameter(sentencia, "@id", DbType.Int32, id);
            db.ExecuteNonQuery(sentencia);
        }

        /// <summary>
        /// Returns a DataSet whose first table holds the rows with that Id, and that table is empty
        /// when none match.
        /// </summary>
        public DataSet ObtenerUnico(int id)
        {
            var sentencia = db.GetSqlStringCommand("SELECT * FROM Departamentos WHERE Id = @id");            
            db.AddInParameter(sentencia, "@id", DbType.Int32, id);
            return db.ExecuteDataSet(sentencia);

        }
    }
}
