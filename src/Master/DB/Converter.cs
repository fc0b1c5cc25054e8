/*
 * Copies every base table from the single database, reached through a controller built from
 * Common.GetSingleDatabaseInfo, into the database behind Common.DBController, and reports progress
 * only through the four events. ImportDataTable first tests the source connection with
 * OpenSingleDatabase and reads the TABLES and COLUMNS schema. For each table it builds one
 * parameterised insert from the column list, and while the source is open it turns every row into
 * a CommandInfo. Writing happens afterwards, per table: truncate the target, switch identity
 * insert on if needed, execute each command in order, switch it off, then report. The handlers
 * start as empty delegates, so Invoke never needs a null check.
 */
using SeasonWorkshopCore.Database;
using SeasonWorkshopCore.General;
using System;
using System.Collections.Generic;
using System.Data;
using VistaDB.Provider;

namespace rental.Master.DB {
    public class Converter {
        /// <summary>
        /// Raised after each successful insert with the 1-based count of rows written so far and
        /// the table's row total, which lets a listener show progress such as (3/120).
        /// </summary>
        public event EventHandler<TableUpdateArgs> TableUpdate = delegate(object sender, TableUpdateArgs e) { };
        /// <summary>
        /// Raised once per non-empty table after its insert loop ends, whether or not an insert
        /// failed; CurrentIndex is set equal to TotalCount.
        /// </summary>
        public event EventHandler<TableUpdateArgs> TableFinished = delegate(object sender, TableUpdateArgs e) { };
        public event EventHandler UpdateFinished = delegate(object sender, EventArgs e) { };
        /// <summary>
        /// Raised when the source cannot be opened, with only ErrorMessage set, or when an insert
        /// fails, in which case TableName and the failing row's position are filled in as well.
        /// </summary>
        public event EventHandler<ErrorArgs> UpdateError = delegate(object sender, ErrorArgs e) { };

        public class TableUpdateArgs : EventArgs {
            public string TableName = "";
            public int CurrentIndex = 0;
            public int TotalCount = 0;
        }

        public class ErrorArgs : EventArgs {
            public string ErrorMessage = "";
            public string TableName = "";
            public int CurrentIndex = 0;
        }

        /// <summary>
        /// Opens and closes the single database once as a connection test. Returns null when
        /// opening throws, after raising UpdateError with the reason, and the controller otherwise.
        /// </summary>
        public DBController OpenSingleDatabase() {
            DatabaseInfo _Info = Common.GetSingleDatabaseInfo();
            DBController _Controller = new DBController();
            _Controller.Init(_Info);
            try {
                using (_Controller.Open()) {

                }
            } catch (Exception ex) {
                UpdateError.Invoke(this, new ErrorArgs() { ErrorMessage = ex.ToString() });
                return null;
            }
            return _Controller;
        }

        public void ImportDataTable() {
            // A null controller means UpdateError has already been raised, so the import ends
            // without UpdateFinished.
            DBController _SingleController = OpenSingleDatabase();
            if (_SingleController == null) return;
            DataTable _Tables = null;
            DataTable _Columns = null;

            using (_SingleController.Open()) {
                // GetSchema is called on the provider connection itself; the DataTables it returns
                // stay readable after the using block closes the connection.
                VistaDBConnection _Conn = _SingleController.GetConnection() as VistaDBConnection;
                _Tables = _Conn.GetSchema("TABLES");
                _Columns = _Conn.GetSchema("COLUMNS");               
            }

            if (_Tables != null) {
                // One view over all columns is reused, and its RowFilter is reset for each table
                // so it lists only that table's columns, in the same order both for building the
                // statement and for binding the values.
                DataView _ColumnView = new DataView(_Columns);
                foreach (DataRow _Row in _Tables.Rows) {
                    string _TableName = _Row["TABLE_NAME"].ToString();
                    string _TableType = _Row["TABLE_TYPE"].ToString();
                    // The case-insensitive match on TABLE_TYPE skips every schema entry that is
                    // not a base table, such as views.
                    if (string.Compare(_TableType, "TABLE", true) == 0) {

                        _ColumnView.RowFilter = string.Format(" TABLE_NAME = '{0}' ", _TableName);
                        // The template is filled in below; for a table T with columns a and b it
                        // becomes insert into [T] (a,b) values (@1,@2).
                        string _Query = @"insert into [{0}] ({1}) values ({2})";
                        string _Truncate = string.Format(@"truncate table [{0}]", _TableName);
                        string _AutoIdentityIn = string.Format(@"SET IDENTITY_INSERT [{0}] ON", _TableName);
                        string _AutoIdentityOff = string.Format(@"SET IDENTITY_INSERT [{0}] OFF", _TableName);

                        string _IDList = "";
                        string _ValueList = "";

                        List<string> _IDs = new List<string>();
                        List<string> _Values = new List<string>();

                        int _Count = 1;
                        bool _IsAuto = false;
                        foreach (DataRowView _RowView in _ColumnView) {
                            _IDs.Add(_RowView["COLUMN_NAME"].ToString());
                            _Values.Add(string.Format("@{0}", _Count++));
                            // This is an exact, case-sensitive match; a column named _auto_id
                            // marks the table as needing IDENTITY_INSERT so that the source id
                            // values are written as they are.
                            if (string.Compare("_auto_id", _RowView["COLUMN_NAME"].ToString(), StringComparison.CurrentCulture) == 0) {
                                _IsAuto = true;
                            }
                        }

                        _IDList = String.Join(",", _IDs.ToArray());
                        _ValueList = String.Join(",", _Values.ToArray());

                        _Query = string.Format(_Query, _TableName, _IDList, _ValueList);

                        List<CommandInfo> _SqlList = new List<CommandInfo>();

                        // The source is reopened here because the schema connection was closed
                        // above; all rows are read and turned into commands before anything is
                        // written to the target.
                        using (_SingleController.Open()) {
                            DataTable _SelectTable = _SingleController.Fill(string.Format("select * from [{0}]", _TableName));

                            foreach (DataRow _SelectRow in _SelectTable.Rows) {
                                CommandInfo _Info = new CommandInfo(_Query, SeasonWorkshopCore.Database.CommandType.Query, false);
                                // Reset for each row so that parameter names restart at @1 and
                                // line up with the placeholders built from the same column order.
                                _Count = 1;
                                foreach (DataRowView _RowView in _ColumnView) {
                                    string _ColumnName = _RowView["COLUMN_NAME"].ToString();
                                    // The column's .NET type picks the DbType; for example, a
                                    // string column binds as DbType.String and a byte[] column as
                                    // DbType.Binary.
                                    Type _ValueType = _SelectTable.Columns[_ColumnName].DataType;
                                    object _Value = _SelectRow[_ColumnName];

                                    if (_ValueType == typeof(string)) {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), DbType.String, _Value);
                                    } else if (_ValueType == typeof(DateTime)) {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), DbType.DateTime, _Value);
                                    } else if (_ValueType == typeof(System.Int16)) {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), DbType.Int16, _Value);
                                    } else if (_ValueType == typeof(System.Int32)) {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), DbType.Int32, _Value);
                                    } else if (_ValueType == typeof(System.Int64)) {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), DbType.Int64, _Value);
                                    } else if (_ValueType == typeof(bool)) {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), DbType.Boolean, _Value);
                                    } else if (_ValueType == typeof(decimal)) {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), DbType.Decimal, _Value);
                                    } else if (_ValueType == typeof(byte[])) {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), DbType.Binary, _Value);
                                    } else if (_ValueType == typeof(double)) {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), DbType.Double, _Value);
                                    } else if (_ValueType == typeof(float)) {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), DbType.Single, _Value);
                                    } else if (_ValueType == typeof(byte)) {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), DbType.Byte, _Value);
                                    } else if (_ValueType == typeof(Guid)) {
                                        _Info.AddParameter(string.Format("@{0}", _Count++), DbType.Guid, _Value);
                                    }
                                }
                                _SqlList.Add(_Info);
                            }
                        }

                        // A table with no rows is skipped entirely: the target is not truncated
                        // and no TableFinished is raised.
                        if (_SqlList.Count > 0) {

                            bool _Result = false;
                            // Truncation and the IDENTITY_INSERT switch come before the loop
                            // because inserts that carry explicit _auto_id values are only
                            // accepted while the switch is ON.
                            _Result = Common.DBController.ExecuteQuery(_Truncate);
                            if (_IsAuto) _Result = Common.DBController.ExecuteQuery(_AutoIdentityIn);

                            try {
                                // _Count is incremented only after a successful insert, so if the
                                // third command fails, the error reports CurrentIndex 3.
                                _Count = 1;
                                _SqlList.ForEach((_Info) => {
                                    _Result = Common.DBController.Execute(_Info);
                                    // Throwing leaves the ForEach, so the rest of this table's
                                    // rows are not inserted; the catch reports the failure and
                                    // processing moves on to the next table.
                                    if (!_Result) throw new Exception("Fail to insert! " + _Info.ErrorMessage);
                                    TableUpdate.Invoke(this, new TableUpdateArgs() {
                                        TableName = _TableName,
                                        TotalCount = _SqlList.Count,
                                        CurrentIndex = _Count++
                                    });
                                });
                            } catch (Exception ex) {
                                UpdateError.Invoke(this, new ErrorArgs() {
                                    ErrorMessage = ex.ToString(),
                                    TableName = _TableName,
                                    CurrentIndex = _Count
                                });
                            }
                            
                            // Runs even after a failed insert, since the catch above does not
                            // rethrow.
                            if (_IsAuto) _Result = Common.DBController.ExecuteQuery(_AutoIdentityOff);

                            TableFinished.Invoke(this, new TableUpdateArgs() {
                                TableName = _TableName,
                                TotalCount = _SqlList.Count,
                                CurrentIndex = _SqlList.Count
                            });
                        }
                    }
                }

                // Raised only when the TABLES schema was read, after every table has been
                // processed.
                UpdateFinished.Invoke(this, new EventArgs());
            }
        }
    }
}
