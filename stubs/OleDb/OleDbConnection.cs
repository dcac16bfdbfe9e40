// Stand-in for System.Data.OleDb (Jet), which Mono does not implement. It is compiled into the
// TORRELIO.EasyAirDiffusers assembly in place of System.Data's classes and holds only the members
// Data/DbOleDb.cs calls. The file named by "Data Source" is a DataSet XML document with an inline
// schema; the password in the connection string is ignored.
using System.Data;
using System.Data.Common;
using System.Linq;

namespace System.Data.OleDb {
    internal sealed class OleDbConnection : IDisposable {
        private readonly string _dataSource;

        internal OleDbConnection(string connectionString) {
            var builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            _dataSource = (string)builder["Data Source"];
        }

        internal ConnectionState State { get; private set; } = ConnectionState.Closed;

        internal DataSet DataSet { get; private set; }

        internal void Open() {
            var ds = new DataSet();
            ds.ReadXml(_dataSource, XmlReadMode.ReadSchema);
            DataSet = ds;
            State = ConnectionState.Open;
        }

        internal DataTable GetSchema(string collectionName) {
            if (collectionName != "Tables") {
                throw new NotSupportedException(collectionName);
            }
            var tables = new DataTable("Tables");
            tables.Columns.Add("TABLE_NAME", typeof(string));
            foreach (var table in DataSet.Tables.Cast<DataTable>()) {
                tables.Rows.Add(table.TableName);
            }
            return tables;
        }

        internal void Close() {
            DataSet = null;
            State = ConnectionState.Closed;
        }

        public void Dispose() {
            Close();
        }
    }
}
