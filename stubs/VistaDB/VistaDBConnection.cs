// Stand-in for VistaDB.Provider (VistaDB's single-file database, not to be had): a connection on the same SQLite
// file that DBController uses, answering GetSchema("TABLES") and GetSchema("COLUMNS") as the DB converter reads them.
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace VistaDB.Provider
{
    public class VistaDBConnection : DbConnection
    {
        private readonly SqliteConnection _Inner;

        public VistaDBConnection(string pConnectionString) { _Inner = new SqliteConnection(pConnectionString); }

        public override string ConnectionString { get { return _Inner.ConnectionString; } set { _Inner.ConnectionString = value; } }
        public override string Database { get { return _Inner.Database; } }
        public override string DataSource { get { return _Inner.DataSource; } }
        public override string ServerVersion { get { return _Inner.ServerVersion; } }
        public override ConnectionState State { get { return _Inner.State; } }
        public override void ChangeDatabase(string pName) { _Inner.ChangeDatabase(pName); }
        public override void Close() { _Inner.Close(); }
        public override void Open() { _Inner.Open(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel pLevel) { return _Inner.BeginTransaction(pLevel); }
        protected override DbCommand CreateDbCommand() { return _Inner.CreateCommand(); }
        protected override void Dispose(bool pDisposing) { if (pDisposing) _Inner.Dispose(); base.Dispose(pDisposing); }

        /// <summary>TABLES: TABLE_NAME, TABLE_TYPE (TABLE); COLUMNS: TABLE_NAME, COLUMN_NAME in column order.</summary>
        public override DataTable GetSchema(string pCollection)
        {
            DataTable _Tables = new DataTable(pCollection);
            _Tables.Columns.Add("TABLE_NAME");
            _Tables.Columns.Add("TABLE_TYPE");
            var _Names = new System.Collections.Generic.List<string>();
            using (var _Command = _Inner.CreateCommand())
            {
                _Command.CommandText = "select name from sqlite_master where type = 'table' and name not like 'sqlite_%' order by name";
                using (var _Reader = _Command.ExecuteReader())
                    while (_Reader.Read()) _Names.Add(_Reader.GetString(0));
            }
            if (string.Compare(pCollection, "COLUMNS", true) != 0)
            {
                foreach (string _Name in _Names) _Tables.Rows.Add(_Name, "TABLE");
                return _Tables;
            }
            DataTable _Columns = new DataTable(pCollection);
            _Columns.Columns.Add("TABLE_NAME");
            _Columns.Columns.Add("COLUMN_NAME");
            _Columns.Columns.Add("ORDINAL_POSITION", typeof(int));
            foreach (string _Name in _Names)
                using (var _Command = _Inner.CreateCommand())
                {
                    _Command.CommandText = "pragma table_info([" + _Name + "])";
                    using (var _Reader = _Command.ExecuteReader())
                        while (_Reader.Read()) _Columns.Rows.Add(_Name, _Reader["name"].ToString(), System.Convert.ToInt32(_Reader["cid"]) + 1);
                }
            return _Columns;
        }
    }
}
