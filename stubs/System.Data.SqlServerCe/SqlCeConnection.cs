// Stand-in for SQL Server Compact's SqlCeConnection (System.Data.SqlServerCe). SQL Server Compact is
// an embedded engine that no registry here serves; the stand-in is a DbConnection that holds its
// connection string, so code can name the type and read its settings, but it opens nothing.
using System;
using System.Data;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// A connection to a SQL Server Compact database file; cannot be opened in the stand-in.
    /// </summary>
    public sealed class SqlCeConnection : DbConnection
    {
        public SqlCeConnection()
        {
        }

        public SqlCeConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString { get; set; }

        public override string Database
        {
            get { return string.Empty; }
        }

        public override string DataSource
        {
            get { return new SqlCeConnectionStringBuilder(ConnectionString).DataSource; }
        }

        public override string ServerVersion
        {
            get { return string.Empty; }
        }

        public override ConnectionState State
        {
            get { return ConnectionState.Closed; }
        }

        public override void Open()
        {
            throw new NotSupportedException("SQL Server Compact is not available (stand-in).");
        }

        public override void Close()
        {
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException("SQL Server Compact is not available (stand-in).");
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException("SQL Server Compact is not available (stand-in).");
        }

        protected override DbCommand CreateDbCommand()
        {
            throw new NotSupportedException("SQL Server Compact is not available (stand-in).");
        }
    }
}
