// Stand-in for Microsoft.Practices.EnterpriseLibrary.Data(.Sql), which NuGet does not serve: only the
// members Security's data classes call. It hands every command on to Npgsql, since PostgreSQL
// stands in for SQL Server here, rewriting the T-SQL that PostgreSQL lacks (TSql.cs).
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using Npgsql;

namespace Microsoft.Practices.EnterpriseLibrary.Data
{
    public abstract class Database
    {
        private readonly string connectionString;

        protected Database(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DbCommand GetSqlStringCommand(string query)
        {
            return new NpgsqlCommand(query);
        }

        public DbCommand GetStoredProcCommand(string storedProcedureName)
        {
            return new NpgsqlCommand(storedProcedureName) { CommandType = CommandType.StoredProcedure };
        }

        /// <summary>
        /// The value is converted to the DbType's CLR type, as SQL Server's client does before it
        /// sends it (a date string given as DbType.DateTime goes as a date).
        /// </summary>
        public void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name.TrimStart('@');
            parameter.DbType = dbType;
            parameter.Value = value == null ? DBNull.Value : Convert.ChangeType(value, ClrType(dbType), CultureInfo.InvariantCulture);
            command.Parameters.Add(parameter);
        }

        private static Type ClrType(DbType dbType)
        {
            switch (dbType)
            {
                case DbType.Int16: return typeof(short);
                case DbType.Int32: return typeof(int);
                case DbType.Int64: return typeof(long);
                case DbType.Decimal: return typeof(decimal);
                case DbType.Boolean: return typeof(bool);
                case DbType.Date:
                case DbType.DateTime: return typeof(DateTime);
                default: return typeof(string);
            }
        }

        public DataSet ExecuteDataSet(DbCommand command)
        {
            DataSet dataSet = new DataSet();
            Run(command, c => new NpgsqlDataAdapter((NpgsqlCommand)c).Fill(dataSet));
            return dataSet;
        }

        public int ExecuteNonQuery(DbCommand command)
        {
            return Run(command, c => c.ExecuteNonQuery());
        }

        public object ExecuteScalar(DbCommand command)
        {
            return Run(command, c => c.ExecuteScalar());
        }

        private T Run<T>(DbCommand command, Func<DbCommand, T> execute)
        {
            string text = command.CommandText;
            CommandType type = command.CommandType;
            if (type == CommandType.StoredProcedure)
            {
                // A stored procedure is the database function of the same name, called with its
                // parameters by name.
                command.CommandText = "select * from " + text + "(" + string.Join(", ",
                    command.Parameters.Cast<DbParameter>().Select(p => p.ParameterName + " => @" + p.ParameterName)) + ")";
                command.CommandType = CommandType.Text;
            }
            else
                command.CommandText = TSql.ToPostgreSql(text);
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString))
            {
                connection.Open();
                command.Connection = connection;
                try
                {
                    return execute(command);
                }
                finally
                {
                    command.Connection = null;
                    command.CommandText = text;
                    command.CommandType = type;
                }
            }
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Data.Sql
{
    public class SqlDatabase : Database
    {
        public SqlDatabase(string connectionString) : base(connectionString)
        {
        }
    }
}
