// Stand-in for the SqlClient classes the program calls (SQL Server cannot be had here): they run on
// the program's SQLite file (Store), whatever server the connection string names, and give the
// T-SQL the code uses its meaning there: getdate(), isnull(a, b), select top N, [brackets].
// SqlBulkCopy writes a reader's rows into the table, its columns taken in order as SQL Server does.
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Stubs;

namespace System.Data.SqlClient
{
    public class SqlConnection : StoreConnection
    {
        public SqlConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public new SqlCommand CreateCommand()
        {
            return new SqlCommand(null, this);
        }

        public new SqlTransaction BeginTransaction()
        {
            return new SqlTransaction(base.BeginTransaction(), this);
        }
    }

    public sealed class SqlTransaction : DbTransaction
    {
        readonly DbTransaction transaction;
        readonly SqlConnection connection;

        internal SqlTransaction(DbTransaction transaction, SqlConnection connection)
        {
            this.transaction = transaction;
            this.connection = connection;
        }

        public override IsolationLevel IsolationLevel { get { return transaction.IsolationLevel; } }
        protected override DbConnection DbConnection { get { return connection; } }

        public override void Commit()
        {
            transaction.Commit();
        }

        public override void Rollback()
        {
            transaction.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) transaction.Dispose();
            base.Dispose(disposing);
        }
    }

    public enum SqlBulkCopyOptions
    {
        Default = 0
    }

    public sealed class SqlBulkCopy
    {
        readonly SqlConnection connection;

        /// <summary>
        /// The options and the external transaction are ignored here, unlike SqlClient, which runs
        /// the copy inside the given transaction.
        /// </summary>
        public SqlBulkCopy(SqlConnection connection, SqlBulkCopyOptions copyOptions, SqlTransaction externalTransaction)
        {
            this.connection = connection;
        }

        /// <summary>
        /// BatchSize is kept but unused here, whereas SqlClient sends rows to the server in batches
        /// of that size.
        /// </summary>
        public int BatchSize { get; set; }
        public string DestinationTableName { get; set; }

        /// <summary>Inserts every row of the reader into DestinationTableName, column i of the reader into column i of the table.</summary>
        public void WriteToServer(IDataReader reader)
        {
            var insert = new SqlCommand("insert into [" + DestinationTableName + "] values ("
                + string.Join(", ", Enumerable.Range(0, reader.FieldCount).Select(i => "@p" + i)) + ")", connection);
            while (reader.Read())
            {
                insert.Parameters.Clear();
                for (int i = 0; i < reader.FieldCount; i++)
                    insert.Parameters.AddWithValue("@p" + i, reader.GetValue(i));
                insert.ExecuteNonQuery();
            }
        }
    }

    public class SqlParameterCollection
    {
        readonly SqliteParameterCollection parameters;

        internal SqlParameterCollection(SqliteParameterCollection parameters)
        {
            this.parameters = parameters;
        }

        public DbParameter AddWithValue(string parameterName, object value)
        {
            // SQL Server reads a date written the way this program prints one (DateTime.ToString()) as that date
            DateTime date;
            if (value is string && DateTime.TryParseExact((string)value, "G", CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
                value = date;
            var parameter = new SqliteParameter(parameterName, Store.ToStore(value));
            parameters.Add(parameter);
            return parameter;
        }

        public void Clear()
        {
            parameters.Clear();
        }
    }

    public class SqlCommand : DbCommand
    {
        readonly SqliteCommand command = new SqliteCommand();

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            CommandText = cmdText;
            DbConnection = connection;
            Parameters = new SqlParameterCollection(command.Parameters);
        }

        public override string CommandText { get; set; }
        /// <summary>
        /// CommandTimeout and CommandType are never read here, whereas SqlClient waits 30 seconds
        /// by default and runs a stored procedure when CommandType asks for one.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        public new SqlParameterCollection Parameters { get; private set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection { get { return command.Parameters; } }
        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>The command on this thread's SQLite connection, its T-SQL put in SQLite's words.</summary>
        SqliteCommand Prepared()
        {
            string sql = Regex.Replace(CommandText, @"\bgetdate\(\)", "datetime('now', 'localtime')", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bisnull\(", "ifnull(", RegexOptions.IgnoreCase);
            var top = Regex.Match(sql, @"^(\s*select\s+(distinct\s+)?)top\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = top.Groups[1].Value + sql.Substring(top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[3].Value;
            // This stub runs on Store's connection whatever DbConnection holds, unlike SqlClient,
            // which uses the command's own connection and throws when it is missing or closed.
            command.Connection = Store.Connection;
            command.CommandText = sql;
            return command;
        }

        public override int ExecuteNonQuery()
        {
            return Prepared().ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            return Prepared().ExecuteScalar();
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            // CloseConnection is dropped here, so closing the reader leaves the connection open,
            // unlike SqlClient.
            return Prepared().ExecuteReader(behavior & ~CommandBehavior.CloseConnection);
        }

        public override void Prepare()
        {
        }

        public override void Cancel()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new SqliteParameter();
        }
    }

    public class SqlDataAdapter : DbDataAdapter
    {
        public SqlDataAdapter(SqlCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public SqlDataAdapter(string selectCommandText, SqlConnection selectConnection)
            : this(new SqlCommand(selectCommandText, selectConnection))
        {
        }

        public new SqlCommand SelectCommand
        {
            get { return (SqlCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }
    }
}
