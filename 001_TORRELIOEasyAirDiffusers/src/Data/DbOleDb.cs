/*
 * Runs queries against one OLE DB connection string, opening a fresh connection for every call.
 * The last connection, command and reader are kept in fields. GetFullDataSet copies every user
 * table into a DataSet, naming each DataTable after its source table.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace TORRELIO.EasyAirDiffusers.Data {
    internal class DbOleDb {
        private OleDbConnection _cnn;
        private OleDbCommand _cmd;
        private OleDbDataReader _reader;
        private readonly string _connectionString;

        private DbOleDb(string connectionString) {
            _connectionString = connectionString;
        }

        internal static DbOleDb CreateDataBase(string connectionString) {
            return new DbOleDb(connectionString);
        }

        /// <summary>
        /// Loads all rows of the query into a new DataTable. On an error the exception is rethrown,
        /// and the finally block closes any connection left open.
        /// </summary>
        internal DataTable GetDataTable(string sqlSelectCommand) {
            var     dt    =   new DataTable();
            _cnn          =   new OleDbConnection(_connectionString);
            _cmd          =   new OleDbCommand(sqlSelectCommand, _cnn) { CommandText = sqlSelectCommand };

            try {
                _cnn.Open();
                _reader     = _cmd.ExecuteReader();
                if (_reader != null) {
                    dt.Load(_reader);
                    _reader.Close();
                    _reader.Dispose();
                }

                _cnn.Close();
                _cnn.Dispose();
                _cmd.Dispose();
            }
            catch (Exception ex) {
                throw ex;
            }
            finally {
                // This also runs after the normal path, where the connection is already closed and
                // disposed; the state check stops a second Close.
                if (_cnn.State != ConnectionState.Closed) {
                    _cnn.Close();
                }
            }
            return dt;
        }

        internal DataSet GetFullDataSet() {
            var ds = new DataSet();

            using(_cnn = new OleDbConnection(_connectionString)) {
                try {
                    _cnn.Open();
                    // Jet keeps its system tables under names starting with "MSys", so those
                    // tables are skipped.
                    var tableNames = _cnn.GetSchema("Tables").AsEnumerable().Select(dr => dr.Field<string>("TABLE_NAME")).Where(dr => !dr.StartsWith("MSys")).ToList();
                    foreach(var tableName in tableNames) {
                        // Every table needs an Id column, because rows are read in Id order. A
                        // table without one makes its query fail, and the whole load throws.
                        using(_cmd = new OleDbCommand($"SELECT * FROM [{tableName}] ORDER BY Id", _cnn)) {
                            using(OleDbDataAdapter da   = new OleDbDataAdapter(_cmd)) {
                                var dt                  = new DataTable(tableName);
                                da.Fill(dt);
                                ds.Tables.Add(dt);
                            }
                        }
                    }
                    _cnn.Close();
                }
                catch (Exception ex) {
                    throw ex;
                }
                finally {
                    if (_cnn.State != ConnectionState.Closed) {
                        _cnn.Close();
                    }
                }
            }

            return ds;
        }
    }
}
