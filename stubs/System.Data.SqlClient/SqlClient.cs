// Stand-in for the SqlClient classes the program calls (SQL Server cannot be had here): they run on
// the program's SQLite file (Store), whatever server the connection string names, and give the
// T-SQL the code uses its meaning there: getdate(), isnull(a, b), select top N, [brackets].
using System.Data.Common;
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
