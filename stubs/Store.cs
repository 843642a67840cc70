// Stand-in storage shared by the stand-ins in stubs/ (the ObjectContext side of the Entity
// Framework, the SqlClient classes and the remote service clients): the program's one SQLite
// file, named by the "ElreVio" connection string of Web.config. Each thread keeps one open
// connection to it, so contexts opened on the same request thread share it; the tables are
// created from schema.sql beside the file when the file is new. A transaction begun inside an
// open one becomes a savepoint.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace Stubs
{
    public static class Store
    {
        static readonly object creating = new object();
        [ThreadStatic] static SqliteConnection connection;
        [ThreadStatic] static string connectionPath;
        [ThreadStatic] static int depth;

        public static string FilePath
        {
            get
            {
                var setting = ConfigurationManager.ConnectionStrings["ElreVio"];
                string source = setting != null ? new SqliteConnectionStringBuilder(setting.ConnectionString).DataSource : "|DataDirectory|ElreVio.db";
                string dataDirectory = AppDomain.CurrentDomain.GetData("DataDirectory") as string
                    ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
                return Path.GetFullPath(source.Replace("|DataDirectory|", dataDirectory + Path.DirectorySeparatorChar));
            }
        }

        public static SqliteConnection Connection
        {
            get
            {
                string path = FilePath;
                if (connection == null || connectionPath != path)
                {
                    if (connection != null) connection.Dispose();
                    lock (creating)
                    {
                        bool isNew = !File.Exists(path);
                        connection = new SqliteConnection("Data Source=" + path);
                        // the store takes no part in an ambient transaction (Mono's WCF client can leave a
                        // completed one on the thread, which Open would trip over)
                        using (new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Suppress))
                            connection.Open();
                        connectionPath = path;
                        depth = 0;
                        Execute("PRAGMA busy_timeout = 30000");
                        if (isNew)
                            Execute(File.ReadAllText(Path.Combine(Path.GetDirectoryName(path), "schema.sql")));
                    }
                }
                return connection;
            }
        }

        /// <summary>A command on this thread's connection; the arguments are bound as @p0, @p1, ...</summary>
        public static SqliteCommand Command(string sql, params object[] args)
        {
            var command = Connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; args != null && i < args.Length; i++)
                command.Parameters.Add(new SqliteParameter("@p" + i, ToStore(args[i])));
            return command;
        }

        public static int Execute(string sql, params object[] args)
        {
            using (var command = Command(sql, args)) return command.ExecuteNonQuery();
        }

        public static object ToStore(object value)
        {
            if (value == null) return DBNull.Value;
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? 1 : 0;
            // Decimals go through double here, so digits past double's precision are lost. SQL
            // Server's decimal columns keep them exactly.
            if (value is decimal) return (double)(decimal)value;
            return value;
        }

        public static object FromStore(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull) return null;
            if (target.IsInstanceOfType(value)) return value;
            if (target == typeof(DateTime)) return DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            if (target == typeof(bool)) return Convert.ToInt64(value, CultureInfo.InvariantCulture) != 0;
            if (target == typeof(Guid)) return new Guid(value.ToString());
            if (target.IsEnum) return Enum.ToObject(target, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Here a Begin inside an open transaction nests as a savepoint. SqlClient instead throws,
        /// since a connection there takes no parallel transactions.
        /// </summary>
        public static DbTransaction Begin(IsolationLevel level)
        {
            string savepoint = depth == 0 ? null : "s" + depth;
            Execute(savepoint == null ? "BEGIN IMMEDIATE" : "SAVEPOINT " + savepoint);
            depth++;
            return new Transaction(savepoint, level);
        }

        class Transaction : DbTransaction
        {
            readonly string savepoint;
            readonly IsolationLevel level;
            bool done;

            public Transaction(string savepoint, IsolationLevel level)
            {
                this.savepoint = savepoint;
                this.level = level;
            }

            public override IsolationLevel IsolationLevel { get { return level; } }
            protected override DbConnection DbConnection { get { return Connection; } }

            public override void Commit()
            {
                End(savepoint == null ? "COMMIT" : "RELEASE " + savepoint);
            }

            public override void Rollback()
            {
                End(savepoint == null ? "ROLLBACK" : "ROLLBACK TO " + savepoint + "; RELEASE " + savepoint);
            }

            void End(string sql)
            {
                if (done) return;
                done = true;
                depth--;
                Execute(sql);
            }

            protected override void Dispose(bool disposing)
            {
                Rollback();
                base.Dispose(disposing);
            }
        }
    }
}
