// Stand-in for OLE DB (System.Data.OleDb), which works on Windows only: it hands the work on to
// SQLite through Microsoft.Data.Sqlite. Only what DB.cs calls is defined.
using System.Data.Common;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : SqliteConnection
    {
        // The connection line keeps its OLE DB form; the Provider key is dropped, the rest goes to SQLite.
        public OleDbConnection(string connectionLine) : base(WithoutProvider(connectionLine))
        {
        }

        private static string WithoutProvider(string connectionLine)
        {
            DbConnectionStringBuilder line = new DbConnectionStringBuilder();
            line.ConnectionString = connectionLine;
            line.Remove("Provider");
            return line.ConnectionString;
        }

        public override OleDbCommand CreateCommand()
        {
            OleDbCommand command = new OleDbCommand();
            command.Connection = this;
            return command;
        }
    }

    public class OleDbCommand : SqliteCommand
    {
    }

    // DbDataAdapter.Fill opens a closed connection itself, closes it again after,
    // and fills one table named "Table".
    public class OleDbDataAdapter : DbDataAdapter
    {
        public OleDbDataAdapter(string sql, OleDbConnection connection)
        {
            OleDbCommand command = connection.CreateCommand();
            command.CommandText = sql;
            SelectCommand = command;
        }
    }
}
