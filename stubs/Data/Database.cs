// Stand-in for the outside library's data access API: it runs SQL through the ADO.NET provider
// that the connection string's providerName names.
namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    using System;
    using System.Configuration;
    using System.Data;
    using System.Data.Common;
    using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
    using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;

    /// <summary>
    /// Creates the databases that the application's configuration names.
    /// </summary>
    public static class DatabaseFactory
    {
        /// <summary>
        /// Creates the default database of the dataConfiguration section.
        /// </summary>
        public static Database CreateDatabase()
        {
            DatabaseSettings settings = (DatabaseSettings)ConfigurationSourceFactory.Create().GetSection(DatabaseSettings.SectionName);
            ConnectionStringSettings connectionString = ConfigurationManager.ConnectionStrings[settings.DefaultDatabase];
            return new Database(connectionString.ConnectionString, DbProviderFactories.GetFactory(connectionString.ProviderName));
        }
    }

    /// <summary>
    /// A database reached through a provider; each call opens its own connection.
    /// </summary>
    public class Database
    {
        private readonly string connectionString;
        private readonly DbProviderFactory factory;

        public Database(string connectionString, DbProviderFactory factory)
        {
            // Unlike the library's Database constructor, which rejects a null or empty connection
            // string and a null factory, this stub stores them unchecked, so a bad value only
            // fails later, when Open runs.
            this.connectionString = connectionString;
            this.factory = factory;
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            DbCommand command = factory.CreateCommand();
            command.CommandType = CommandType.Text;
            command.CommandText = query;
            return command;
        }

        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        public DataSet ExecuteDataSet(DbCommand command)
        {
            using (Open(command))
            {
                DbDataAdapter adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = command;
                DataSet dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            using (Open(command))
            {
                return command.ExecuteNonQuery();
            }
        }

        private DbConnection Open(DbCommand command)
        {
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            connection.Open();
            command.Connection = connection;
            return connection;
        }
    }
}
