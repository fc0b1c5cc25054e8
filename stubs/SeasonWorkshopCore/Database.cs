// Stand-in for SeasonWorkshopCore.Database (the maker's core library, not to be had): DBController hands on to
// SQLite through Mono.Data.Sqlite and translates the T-SQL that SQLite lacks; written from its callers in src/.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SeasonWorkshopCore.Database
{
    public enum DatabaseType { VistaDB, MSSQL, ServerDatabase, SingleDatabase }

    public enum CommandType { Text, Query, Insert, Update, Delete }

    public class DatabaseInfo
    {
        public string Type, Server, Database, User, Password;
    }

    // Fills a table from a reader as a data adapter does, adding columns but no primary key.
    class ReaderAdapter : DataAdapter
    {
        public int FillFrom(DataTable pTable, IDataReader pReader) { return Fill(new[] { pTable }, pReader, 0, 0); }
    }

    public class CommandInfo
    {
        public string CommandText;
        public CommandType Type;
        public bool UseAutoID;
        public long ResultAutoID = -1;
        public string ErrorMessage = "";
        public readonly List<KeyValuePair<string, object>> Parameters = new List<KeyValuePair<string, object>>();

        public CommandInfo() { }

        public CommandInfo(string pCommandText, CommandType pType, bool pUseAutoID)
        {
            CommandText = pCommandText;
            Type = pType;
            UseAutoID = pUseAutoID;
        }

        public void AddParameter(string pName, DbType pType, object pValue)
        {
            Parameters.Add(new KeyValuePair<string, object>(pName, pValue ?? DBNull.Value));
        }
    }

    public class DBController
    {
        private DatabaseInfo _Info;
        private DbConnection _Connection;
        private int _OpenCount;

        public void Init(DatabaseInfo pInfo) { _Info = pInfo; }

        /// <summary>The SQLite file this controller works on.</summary>
        public string FileName
        {
            get
            {
                if (_Info.Type == DatabaseType.VistaDB.ToString()) return _Info.Server;
                return Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly()?.Location ?? "."), _Info.Database + ".db");
            }
        }

        private DbConnection NewConnection()
        {
            string _CS = "Data Source=" + FileName + ";Version=3;";
            if (_Info.Type == DatabaseType.VistaDB.ToString()) return new VistaDB.Provider.VistaDBConnection(_CS);
            return new SqliteConnection(_CS);
        }

        /// <summary>Opens the connection (nested opens share it) until the result is disposed.</summary>
        public IDisposable Open()
        {
            if (_OpenCount++ == 0)
            {
                try
                {
                    _Connection = NewConnection();
                    _Connection.Open();
                }
                catch
                {
                    _OpenCount = 0;
                    _Connection = null;
                    throw;
                }
            }
            return new Closer(this);
        }

        private class Closer : IDisposable
        {
            private DBController _Owner;
            public Closer(DBController pOwner) { _Owner = pOwner; }
            public void Dispose()
            {
                if (_Owner == null) return;
                if (--_Owner._OpenCount == 0) { _Owner._Connection.Dispose(); _Owner._Connection = null; }
                _Owner = null;
            }
        }

        public object GetConnection() { return _Connection; }

        private T Run<T>(Func<DbConnection, T> pWork)
        {
            using (Open()) return pWork(_Connection);
        }

        private DbCommand CreateCommand(DbConnection pConnection, string pSql, IEnumerable<KeyValuePair<string, object>> pParameters)
        {
            DbCommand _Command = pConnection.CreateCommand();
            _Command.CommandText = Translate(pSql);
            if (pParameters != null)
                foreach (var _Item in pParameters)
                {
                    DbParameter _Parameter = _Command.CreateParameter();
                    _Parameter.ParameterName = _Item.Key;
                    _Parameter.Value = _Item.Value;
                    _Command.Parameters.Add(_Parameter);
                }
            return _Command;
        }

        public DataTable Fill(string pSql)
        {
            return Fill(new CommandInfo(pSql, CommandType.Query, false));
        }

        internal DataTable Fill(CommandInfo pInfo)
        {
            string _Sql = pInfo.CommandText;
            DataTable _Table = new DataTable();
            try
            {
                Run(_Conn =>
                {
                    using (DbCommand _Command = CreateCommand(_Conn, _Sql, pInfo.Parameters))
                    using (DbDataReader _Reader = _Command.ExecuteReader())
                    {
                        // Loaded with constraints off and without the source's key (DataTable.Load would merge rows
                        // that repeat a key): joins and groupings repeat _auto_id and outer joins give nulls.
                        DataSet _Set = new DataSet { EnforceConstraints = false };
                        _Set.Tables.Add(_Table);
                        // A computed number (a sum, a product: no declared type) is held as decimal, as a sum of decimals
                        // is on the server, and not in the type of the first row's value, which would cut the later rows'
                        // cents; its column is added first and put back in its place after the fill.
                        DataColumn[] _Computed = new DataColumn[_Reader.FieldCount];
                        for (int i = 0; i < _Reader.FieldCount; i++)
                            if (_Reader.GetDataTypeName(i) == "" && (_Reader.GetFieldType(i) == typeof(long) || _Reader.GetFieldType(i) == typeof(double)))
                                _Computed[i] = _Table.Columns.Add(_Reader.GetName(i), typeof(decimal));
                        new ReaderAdapter().FillFrom(_Table, _Reader);
                        for (int i = _Computed.Length - 1; i >= 0; i--) if (_Computed[i] != null) _Computed[i].SetOrdinal(i);
                        _Table.PrimaryKey = null;
                        _Table.Constraints.Clear();
                        foreach (DataColumn _Column in _Table.Columns) { _Column.ReadOnly = false; _Column.AllowDBNull = true; _Column.AutoIncrement = false; _Column.MaxLength = -1; }
                        _Set.Tables.Remove(_Table);
                    }
                    return 0;
                });
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Fill failed: " + ex.Message + "\n  " + _Sql);
                _Table = new DataTable();
            }
            return _Table;
        }

        public bool ExecuteQuery(string pSql)
        {
            return Execute(new CommandInfo(pSql, CommandType.Text, false));
        }

        public bool Execute(CommandInfo pInfo)
        {
            // SQLite has no SET IDENTITY_INSERT statement, so this stub skips it and reports
            // success without changing anything. On SQL Server the same statement lets explicit
            // values be written into an identity column.
            if (Regex.IsMatch(pInfo.CommandText ?? "", @"^\s*SET\s+IDENTITY_INSERT\b", RegexOptions.IgnoreCase))
                return true;
            try
            {
                return Run(_Conn =>
                {
                    using (DbCommand _Command = CreateCommand(_Conn, pInfo.CommandText, pInfo.Parameters))
                        _Command.ExecuteNonQuery();
                    if (pInfo.UseAutoID)
                        using (DbCommand _Command = CreateCommand(_Conn, "select last_insert_rowid()", null))
                            pInfo.ResultAutoID = Convert.ToInt64(_Command.ExecuteScalar());
                    pInfo.ErrorMessage = "";
                    return true;
                });
            }
            catch (Exception ex)
            {
                pInfo.ErrorMessage = ex.Message;
                Console.Error.WriteLine("Execute failed: " + ex.Message + "\n  " + pInfo.CommandText);
                return false;
            }
        }

        public T ExecuteScalar<T>(string pSql)
        {
            return ExecuteScalar<T>(pSql, default(T));
        }

        public T ExecuteScalar<T>(string pSql, T pDefault)
        {
            try
            {
                object _Value = Run(_Conn =>
                {
                    using (DbCommand _Command = CreateCommand(_Conn, pSql, null))
                        return _Command.ExecuteScalar();
                });
                if (_Value == null || _Value is DBNull) return pDefault;
                Type _Type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
                // SQLite has no date type and gives dates back as text, so this stub parses a
                // string into a DateTime here. A SQL Server datetime column is read as a DateTime
                // already.
                if (_Type == typeof(DateTime) && _Value is string)
                    return (T)(object)DateTime.Parse((string)_Value, CultureInfo.InvariantCulture);
                return (T)Convert.ChangeType(_Value, _Type, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("ExecuteScalar failed: " + ex.Message + "\n  " + pSql);
                return pDefault;
            }
        }

        public DateTime GetSystemDateTime() { return DateTime.Now; }

        /// <summary>Rewrites the T-SQL that SQLite does not know; the rest stays as it is.</summary>
        public static string Translate(string pSql)
        {
            if (string.IsNullOrEmpty(pSql)) return pSql;
            string _Sql = pSql;
            // SQLite has no TOP. A leading "select top N" becomes a trailing "limit N" after any
            // final semicolon is dropped, with distinct kept after select. For example, "select
            // top 5 * from T order by A;" becomes "select * from T order by A limit 5".
            Match _Top = Regex.Match(_Sql, @"^\s*select\s+(distinct\s+)?top\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (_Top.Success)
                _Sql = "select " + _Top.Groups[1].Value + _Sql.Substring(_Top.Length).TrimEnd().TrimEnd(';') + " limit " + _Top.Groups[2].Value;
            _Sql = Regex.Replace(_Sql, @"\bisnull\s*\(", "ifnull(", RegexOptions.IgnoreCase);
            // truncate also restarts the table's identity, as on SQL Server.
            _Sql = Regex.Replace(_Sql, @"^\s*truncate\s+table\s+\[?(\w+)\]?\s*;?\s*$",
                m => string.Format("delete from [{0}]; delete from sqlite_sequence where name = '{0}'", m.Groups[1].Value), RegexOptions.IgnoreCase);
            _Sql = Regex.Replace(_Sql, @"(?<![\w'])N'", "'");
            // Dates are stored as 'yyyy-MM-dd HH:mm:ss'; 'yyyy/MM/dd' literals are written the same way to compare.
            _Sql = Regex.Replace(_Sql, @"'(\d{4})/(\d{1,2})/(\d{1,2})(?: (\d{1,2}):(\d{2})(?::(\d{2}))?)?'",
                m => string.Format("'{0}-{1}-{2} {3}:{4}:{5}'", m.Groups[1].Value, m.Groups[2].Value.PadLeft(2, '0'), m.Groups[3].Value.PadLeft(2, '0'),
                    m.Groups[4].Value.PadLeft(2, '0'), m.Groups[5].Value.PadLeft(2, '0'), m.Groups[6].Value.PadLeft(2, '0')));
            Match _Part;
            // Only year, month and day are rewritten into strftime casts. Any other DATEPART part
            // is left as written, and SQLite, which has no DATEPART function, rejects that
            // statement.
            while ((_Part = Regex.Match(_Sql, @"\bDATEPART\s*\(\s*(year|month|day)\s*,", RegexOptions.IgnoreCase)).Success)
            {
                int _Depth = 1, _End = _Part.Index + _Part.Length;
                for (; _End < _Sql.Length && _Depth > 0; _End++)
                    if (_Sql[_End] == '(') _Depth++; else if (_Sql[_End] == ')') _Depth--;
                string _Arg = _Sql.Substring(_Part.Index + _Part.Length, _End - 1 - _Part.Index - _Part.Length);
                string _Format = _Part.Groups[1].Value.ToLower() == "year" ? "%Y" : _Part.Groups[1].Value.ToLower() == "month" ? "%m" : "%d";
                _Sql = _Sql.Substring(0, _Part.Index) + "cast(strftime('" + _Format + "'," + _Arg + ") as integer)" + _Sql.Substring(_End);
            }
            return _Sql;
        }
    }
}
