/*
 * Loads the product catalogue, and the price tables when present, once into in-memory DataSets
 * through a singleton built at type initialization. It then serves those tables and filtered or
 * sorted copies of them. The DataSets are never reloaded, so changes to the files are not seen
 * while the process runs. Select and Sort return new tables with the same schema and imported
 * rows, leaving the source tables untouched.
 */
#define isL
using System;
using System.Data;
using TORRELIO.EasyAirDiffusers.Common;
using TORRELIO.EasyAirDiffusers.Services;

namespace TORRELIO.EasyAirDiffusers.Data {
    internal sealed class DataBase {
        private readonly DataSet _dataSet;
        private readonly DataSet _priceDataSet;
        private static readonly string CatalogueConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppServices.GetAppPath() + "EasyAirDiffusersDataBase.mdb";
        private static readonly string PriceConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppServices.GetAppPath() + "Eadpdb.mdb";

        public enum SortType { Ascending=0, Descending };

        /// <summary>
        /// Built by the static initializer, so the database is opened before any DataBase member is
        /// used. A failure there surfaces as a TypeInitializationException.
        /// </summary>
        private static readonly DataBase Instance = new DataBase();

        private DataBase() {
            var connectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppServices.GetAppPath() + @"Eadconf.dll;Jet OLEDB:Database Password=<DB_PASSWORD>";
            // The catalogue .mdb is used when it exists in the application folder; otherwise the
            // other file in that folder is opened.
            if (IoServices.ExistsFile(AppServices.GetAppPath() + "EasyAirDiffusersDataBase.mdb")) {
                connectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppServices.GetAppPath() + @"EasyAirDiffusersDataBase.mdb;Jet OLEDB:Database Password=<DB_PASSWORD>";
            }
            var db = DbOleDb.CreateDataBase(connectionString);
            _dataSet = db.GetFullDataSet();
            // The price tables, where their database is installed next to the application.
            if (IoServices.ExistsFile(AppServices.GetAppPath() + "Eadpdb.mdb")) {
                _priceDataSet = DbOleDb.CreateDataBase(PriceConnectionString).GetFullDataSet();
            }
        }

        internal static DataTable GetDataTable(string tableName) {
            return Instance._dataSet.Tables[tableName];
        }

        internal static DataTable GetProductsConfigDataTable() {
            return GetDataTable("T3_ProductsConfig");
        }

        /// <summary>
        /// The price DataSet stays null when no price database was found at startup, so this call
        /// needs that file installed.
        /// </summary>
        internal static DataTable GetPriceDataTable(string tableName) {
            return Instance._priceDataSet.Tables[tableName];
        }

        /// <summary>
        /// Looks up the row for an exact width and height in table R, for example L=600 AND H=400,
        /// and returns its R value. No matching row, or several, give 0.0.
        /// </summary>
        internal static double GetPriceStandarDamperR(int width, int height) {
            var filter = $"L={width} AND H={height}";
            var dt     =  GetPriceDataTable("R");

            dt = Select(dt, filter);
            if (dt == null) {
                return 0.0;
            }
            if (dt.Rows.Count != 1) {
                return 0.0;
            }
            return Convert.ToDouble(dt.Rows[0]["R"]);
        }

        /// <summary>
        /// Keeps the first row for each distinct value of the column, in the order ToTable lists
        /// the distinct values. The new table's columns take each source column's caption and type.
        /// </summary>
        internal static DataTable SelectDistinct(DataTable dt, string columnName) {
            if (string.IsNullOrEmpty(columnName)) {
                throw new ArgumentNullException(columnName, @"El parámetro no puede ser nulo");
            }

            var dtDistinct  = dt.DefaultView.ToTable(true, new[] { columnName });
            var dtUnique    = new DataTable();

            foreach(DataColumn dc in dt.Columns) {
                dtUnique.Columns.Add(new DataColumn(dc.Caption, dc.DataType));
            }

            foreach(DataRow dr in dtDistinct.Rows) {
                // The value is quoted and its apostrophes doubled so the filter expression stays
                // valid for text containing a quote; a null value is found with IS NULL.
                dtUnique.ImportRow(dt.Select(dr[0] == DBNull.Value ? columnName + " IS NULL" : columnName + " = '" + Convert.ToString(dr[0]).Replace("'", "''") + "'")[0]);
            }

            return dtUnique;
        }

        /// <summary>
        /// An empty order expression leaves the rows in the order dt.Select returns them. The copy
        /// takes its schema from Clone and is filled with ImportRow.
        /// </summary>
        internal static DataTable Select(DataTable dt, String filterExpression, String orderExpression) {
            var st = dt.Clone();

            DataRow[] rows;

            if (orderExpression != string.Empty) {
                rows = dt.Select(filterExpression, orderExpression);
            }
            else {
                rows = dt.Select(filterExpression);
            }
            foreach(var row in rows) {
                st.ImportRow(row);
            }
            return st;
        }

        internal static DataTable Select(DataTable dt, string filterExpression) {
            return Select(dt, filterExpression, string.Empty);
        }

        /// <summary>
        /// Builds an order expression such as "Width DESC" and selects every row with it, using an
        /// empty filter.
        /// </summary>
        internal static DataTable Sort(DataTable dt, string sortColumnName, SortType sortType) {
            var ascDesc = "ASC";
            switch(sortType) {
            case SortType.Ascending:
                break;
            case SortType.Descending:
                ascDesc = "DESC";
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(sortType));
            }
            var orderExpression = $"{sortColumnName} {ascDesc}";
            return Select(dt, string.Empty, orderExpression);
        }

        internal static DataTable Sort(DataTable dt, string sortColumnName) {
            return Sort(dt, sortColumnName, SortType.Ascending);
        }

        /// <summary>
        /// Resolves the index to a column name first, so an index past the last column throws.
        /// </summary>
        internal static DataTable Sort(DataTable dt, int sortColumnIndex, SortType sortType) {
            var sortColumnName = dt.Columns[sortColumnIndex].ColumnName;
            return Sort(dt, sortColumnName, sortType);
        }
    }
}
