// Stand-in for System.Data.OleDb.OleDbCommand (see OleDbConnection.cs). It runs the only SQL the
// code sends, "SELECT * FROM [table] ORDER BY Id": a copy of that table's rows in Id order.
using System.Text.RegularExpressions;

namespace System.Data.OleDb {
    internal sealed class OleDbCommand : IDisposable {
        private static readonly Regex SelectAll = new Regex(@"^\s*SELECT\s+\*\s+FROM\s+\[(?<table>[^\]]+)\]\s+ORDER\s+BY\s+(?<order>\w+)\s*$", RegexOptions.IgnoreCase);

        private readonly OleDbConnection _connection;

        internal OleDbCommand(string commandText, OleDbConnection connection) {
            CommandText = commandText;
            _connection = connection;
        }

        internal string CommandText { get; set; }

        internal DataTable Execute() {
            var match = SelectAll.Match(CommandText);
            if (!match.Success) {
                throw new NotSupportedException(CommandText);
            }
            var table = _connection.DataSet.Tables[match.Groups["table"].Value];
            if (table == null) {
                throw new InvalidOperationException("No table " + match.Groups["table"].Value);
            }
            return new DataView(table) { Sort = match.Groups["order"].Value }.ToTable(table.TableName);
        }

        internal OleDbDataReader ExecuteReader() {
            return new OleDbDataReader(Execute().CreateDataReader());
        }

        public void Dispose() {
        }
    }
}
