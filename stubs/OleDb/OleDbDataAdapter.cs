// Stand-in for System.Data.OleDb.OleDbDataAdapter (see OleDbConnection.cs).
namespace System.Data.OleDb {
    internal sealed class OleDbDataAdapter : IDisposable {
        private readonly OleDbCommand _command;

        internal OleDbDataAdapter(OleDbCommand command) {
            _command = command;
        }

        /// <summary>
        /// Returns no row count, unlike OleDbDataAdapter.Fill.
        /// </summary>
        internal void Fill(DataTable dataTable) {
            dataTable.Merge(_command.Execute());
        }

        public void Dispose() {
        }
    }
}
