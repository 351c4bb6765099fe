// Stands in for SQL Server Compact's connection (System.Data.SqlServerCe), which has no build for
// Mono: the old local backup is read as a SQLite file through Mono.Data.Sqlite, which opens the
// "Data Source" of the connection string and ignores the SQL CE keys it does not know.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : DbConnection
    {
        private readonly SqliteConnection _connection;

        public SqlCeConnection(string connectionString)
        {
            _connection = new SqliteConnection(connectionString);
        }

        public override string ConnectionString
        {
            get => _connection.ConnectionString;
            set => _connection.ConnectionString = value;
        }

        public override string Database => _connection.Database;
        public override string DataSource => _connection.DataSource;
        public override string ServerVersion => _connection.ServerVersion;
        public override ConnectionState State => _connection.State;

        public override void ChangeDatabase(string databaseName) => _connection.ChangeDatabase(databaseName);
        public override void Open() => _connection.Open();
        public override void Close() => _connection.Close();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => _connection.BeginTransaction(isolationLevel);
        protected override DbCommand CreateDbCommand() => _connection.CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _connection.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
