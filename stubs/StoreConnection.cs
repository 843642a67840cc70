// Stand-in for the connection an ObjectContext hands out (EF's EntityConnection): it stands on
// this thread's connection to the program's SQLite file (Store). Open and Close do not close the
// shared connection; closing it rolls back the transactions begun through it and left open.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Stubs
{
    public class StoreConnection : DbConnection
    {
        readonly List<DbTransaction> transactions = new List<DbTransaction>();
        ConnectionState state = ConnectionState.Closed;

        public override string ConnectionString { get; set; }
        public override string Database { get { return ""; } }
        public override string DataSource { get { return Store.FilePath; } }
        public override string ServerVersion { get { return Store.Connection.ServerVersion; } }
        public override ConnectionState State { get { return state; } }

        public override void Open()
        {
            state = Store.Connection.State;
        }

        public override void Close()
        {
            for (int i = transactions.Count - 1; i >= 0; i--) transactions[i].Dispose();
            transactions.Clear();
            state = ConnectionState.Closed;
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            var transaction = Store.Begin(isolationLevel);
            transactions.Add(transaction);
            return transaction;
        }

        protected override void Dispose(bool disposing)
        {
            Close();
            base.Dispose(disposing);
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        protected override DbCommand CreateDbCommand()
        {
            return Store.Connection.CreateCommand();
        }
    }
}
