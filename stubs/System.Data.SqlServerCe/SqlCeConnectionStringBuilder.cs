// Stand-in for SQL Server Compact's SqlCeConnectionStringBuilder (System.Data.SqlServerCe). SQL
// Server Compact is not served by any registry here; the stand-in reads and writes a connection
// string's "Data Source" (the database file).
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Builds a SQL Server Compact connection string.
    /// </summary>
    public sealed class SqlCeConnectionStringBuilder : DbConnectionStringBuilder
    {
        public SqlCeConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>The database file; empty when the connection string names none.</summary>
        public string DataSource
        {
            get
            {
                object value;
                return TryGetValue("Data Source", out value) ? (string)value : string.Empty;
            }
            set { this["Data Source"] = value; }
        }
    }
}
