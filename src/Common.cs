/*
 * Holds the program's shared static state and helpers. Connection details come from INIFile
 * values, the current user's registry key and built-in defaults, and InitConnection must succeed
 * before nearly everything else, because most members go through the one shared DBController. A
 * key/value Settings table backs options, the numbered document codes that GetNextNo hands out and
 * advances, saved grid column widths and order, and colors. LoginUser and LoginUserSecurity feed
 * CheckUserKey, and RefreshUserSecurity reloads the keys for the current user. The remaining
 * helpers map enums to captions, give DevExpress grids, pivots and tabs one font, build SQL
 * filters for expense and payment totals, and export, print or open files.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraVerticalGrid;
using memdb.controls;
using static memdb.main;
using rental.General;
using rental.Master;
using rental.Report.Shipping;
using SeasonWorkshopCore.Database;
using SeasonWorkshopCore.General;
using SeasonWorkshopCore.Language;
using SeasonWorkshopCore.Security;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Message = SeasonWorkshopCore.General.Message;

namespace rental
{
    /// <summary>
    /// Static members share the fields at the bottom of the class. Any member that reads
    /// DBController or LoginUser requires those fields to be set first; they start as null.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Compares the login name with "admin", ignoring case, so "Admin" also counts. LoginUser
        /// must already be assigned.
        /// </summary>
        public static bool IsAdmin()
        {
            return string.Compare(LoginUser.Login, "admin", true) == 0;
        }

        public static bool IsDesigner()
        {
            // All four conditions must hold together: the built-in ID -1, a system user, login
            // "admin" and name "designer", with both names compared without regard to case.
            if (LoginUser.ID == -1L && LoginUser.IsSystem && string.Compare(LoginUser.Login, "admin", true) == 0 && string.Compare(LoginUser.Name, "designer", true) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false without touching DBController when the server or database name is empty,
        /// or when Type is empty. The shared controller is replaced only after a test open
        /// succeeds, so a failed attempt leaves any earlier controller in place.
        /// </summary>
        public static bool InitConnection()
        {
            bool _Result = false;
            // GetDatabaseInfo decides between the server database and the local file database; see
            // its own comments.
            DatabaseInfo _DatabaseInfo = Common.GetDatabaseInfo();
            if (string.IsNullOrEmpty(_DatabaseInfo.Server))
                return false;
            if (string.IsNullOrEmpty(_DatabaseInfo.Database))
                return false;
            // An empty Type skips the whole connect block, and _Result stays false.
            if (!string.IsNullOrEmpty(_DatabaseInfo.Type))
            {
                DBController _DBController = new DBController();
                _DBController.Init(_DatabaseInfo);
                try
                {
                    // Opens and immediately disposes a connection as a probe. If the open throws,
                    // control jumps to the empty catch before DBController is assigned, and the
                    // method returns false.
                    using (_DBController.Open())
                    {
                    }
                    // From here on, _Result is already true. An exception raised later in this
                    // block is still swallowed, so the method then returns true with the
                    // controller kept.
                    Common.DBController = _DBController;
                    _Result = true;
                    // Loads the language strings through the controller that was just stored,
                    // which is why this call follows the assignment.
                    MultiLanguage.LoadLanguage(Common.DBController);
                    // The handler is added on every successful call. It records strings that have
                    // no entry yet, and only while the current language code is "en".
                    MultiLanguage.OnMissingLanguage += _Item =>
                    {
                        // The containment check together with the cache update below means a given
                        // key is inserted at most once per session, provided the insert succeeds.
                        if (Common.DBController == null
                            || MultiLanguage.GetCurrentCode() != "en"
                            || MultiLanguage.LanguageCollection.ContainsKey(_Item.Key))
                            return;
                        // Five values fill the format: key, current code, text, and two empty
                        // strings for the other two string columns. ReplaceSqlQuote doubles single
                        // quotes in each string, so O'Brien is sent as O''Brien.
                        string _SQL = string.Format("insert into Language (LNG_Key, LNG_Code, LNG_String1, LNG_String2, LNG_String3) values ('{0}','{1}','{2}','{3}','{4}')", Common.ReplaceSqlQuote(_Item.Key, MultiLanguage.GetCurrentCode(), _Item.Value, "", ""));
                        if (Common.DBController.ExecuteQuery(_SQL))
                            MultiLanguage.LanguageCollection[_Item.Key] = _Item.Value;
                    };
                    _Result = true;
                }
                catch (Exception ex)
                {
                }
            }
            return _Result;
        }

        /// <summary>
        /// Describes the local file database beside the executable, using a fixed database name and
        /// empty credentials. Its file name matches the one in GetDatabaseInfo's fallback, but the
        /// database name differs.
        /// </summary>
        public static DatabaseInfo GetSingleDatabaseInfo()
        {
            DatabaseInfo _DatabaseInfo = new DatabaseInfo()
            {
                Type = DatabaseType.VistaDB.ToString(),
                Server = Common.GetAppPath("memdbfee.vdb3"),
                Database = "memdb_feemahjong",
                User = "",
                Password = ""
            };
            return _DatabaseInfo;
        }

        /// <summary>
        /// The INIFile "db" value, compared without regard to case, chooses the source. "mssql"
        /// takes registry values, with INI "server" and "database" taking precedence. "request"
        /// takes the server only from INI and the rest from the registry. Any other value, or no
        /// "db" key, gives the local file database. Example: db=mssql with INI server=SRV and a
        /// registry Server value gives Server=SRV.
        /// </summary>
        public static DatabaseInfo GetDatabaseInfo()
        {
            string _DefaultPassword = "<db-password>";
            string _DefaultDatabase = "memdb_feeshipping";
            // The debug switch changes only the fallback password. A Password value already stored
            // in the registry still wins.
            if (Common.CheckSystemParameter("/debug"))
                _DefaultPassword = "<debug-db-password>";
            DatabaseInfo _Result = new DatabaseInfo();
            // The defaults passed to GetRegisterValue are used only when the registry key or value
            // is absent.
            if (INIFile.ContainsKey("db"))
            {
                if (string.Compare(INIFile["db"], "mssql", true) == 0)
                {
                    _Result.Type = Common.GetRegisterValue("Database", "Type", DatabaseType.MSSQL.ToString());
                    _Result.Server = Common.GetRegisterValue("Database", "Server", "localhost\\sqlexpress");
                    // The INI server overrides both the registry value and its
                    // localhost\sqlexpress default.
                    if (INIFile.ContainsKey("server"))
                        _Result.Server = INIFile["server"];
                    _Result.Database = Common.GetRegisterValue("Database", "Database", _DefaultDatabase);
                    _Result.User = Common.GetRegisterValue("Database", "User", "sa");
                    _Result.Password = Common.GetRegisterValue("Database", "Password", _DefaultPassword);
                    // This override comes after the registry read, so an INI database name
                    // replaces whatever the registry holds.
                    if (INIFile.ContainsKey("database"))
                        _Result.Database = INIFile["database"];
                }
                else if (string.Compare(INIFile["db"], "request", true) == 0)
                {
                    // In this branch Server is set only from INI, so with no "server" entry it is
                    // never assigned here.
                    _Result.Type = Common.GetRegisterValue("Database", "Type", DatabaseType.MSSQL.ToString());
                    if (INIFile.ContainsKey("server"))
                        _Result.Server = INIFile["server"];
                    _Result.Database = Common.GetRegisterValue("Database", "Database", _DefaultDatabase);
                    _Result.User = Common.GetRegisterValue("Database", "User", "sa");
                    _Result.Password = Common.GetRegisterValue("Database", "Password", _DefaultPassword);
                }
                else
                {
                    _Result.Type = DatabaseType.VistaDB.ToString();
                    _Result.Server = Common.GetAppPath("memdbfee.vdb3");
                    _Result.Database = _DefaultDatabase;
                    _Result.User = "";
                    _Result.Password = "";
                }
            }
            else
            {
                // Same values as the fallback branch above. A missing "db" key and an unknown "db"
                // value connect the same way.
                _Result.Type = DatabaseType.VistaDB.ToString();
                _Result.Server = Common.GetAppPath("memdbfee.vdb3");
                _Result.Database = _DefaultDatabase;
                _Result.User = "";
                _Result.Password = "";
            }
            return _Result;
        }

        /// <summary>
        /// Writes all five values under the same "Database" group that GetDatabaseInfo reads. Note
        /// that in the mssql branch an INI server or database still overrides what is saved here.
        /// </summary>
        public static void SaveDatabaseInfo(DatabaseInfo pDatabaseInfo)
        {
            Common.SetRegisterValue("Database", "Type", pDatabaseInfo.Type);
            Common.SetRegisterValue("Database", "Server", pDatabaseInfo.Server);
            Common.SetRegisterValue("Database", "Database", pDatabaseInfo.Database);
            Common.SetRegisterValue("Database", "User", pDatabaseInfo.User);
            Common.SetRegisterValue("Database", "Password", pDatabaseInfo.Password);
        }

        /// <summary>
        /// CreateSubKey opens the key under the current user, or creates it if missing, with write
        /// access. The path is RegisterKey followed by the group, which is why RegisterKey ends
        /// with a backslash. The value is always stored as a string.
        /// </summary>
        public static bool SetRegisterValue(string pGroup, string pKey, string pValue)
        {
            bool _Result = false;
            // A null key returns false without writing. A non-null key is written and closed
            // immediately.
            RegistryKey _RegistryKey = Registry.CurrentUser.CreateSubKey(Common.RegisterKey + pGroup);
            if (_RegistryKey != null)
            {
                _RegistryKey.SetValue(pKey, pValue);
                _RegistryKey.Close();
                _Result = true;
            }
            return _Result;
        }

        /// <summary>
        /// Opens the key read-only. A missing key returns pDefault directly, and a missing value
        /// returns pDefault through GetValue's default argument. Any stored value is turned into
        /// text with ToString.
        /// </summary>
        public static string GetRegisterValue(string pGroup, string pKey, string pDefault)
        {
            using (RegistryKey _RegistryKey = Registry.CurrentUser.OpenSubKey(Common.RegisterKey + pGroup))
            {
                if (_RegistryKey != null)
                    return _RegistryKey.GetValue(pKey, pDefault).ToString();
                else
                    return pDefault;
            }
        }

        /// <summary>
        /// Reads the first matching Settings row. Single quotes in the key are doubled before it
        /// goes into the query.
        /// </summary>
        public static string GetSetting(string pKey, string pDefault)
        {
            string _Result = Common.DBController.ExecuteScalar<string>(string.Format("select top 1 SET_Value from [Settings] where SET_Key = '{0}'", pKey.Replace("'", "''")));
            // Both a missing row and an empty stored value give pDefault, so a setting cannot be
            // stored as an empty string and read back as empty.
            if (string.IsNullOrEmpty(_Result))
                _Result = pDefault;
            return _Result;
        }

        /// <summary>
        /// Typed variant of GetSetting. An empty or missing value gives pDefault, as does any value
        /// that Convert.ChangeType rejects under the current culture. Example: a stored "abc" read
        /// as int returns pDefault, and "120" returns 120.
        /// </summary>
        public static T GetSetting<T>(string pKey, T pDefault)
        {
            string _Value = Common.DBController.ExecuteScalar<string>(string.Format("select top 1 SET_Value from [Settings] where SET_Key = '{0}'", pKey.Replace("'", "''")));
            if (string.IsNullOrEmpty(_Value))
                return pDefault;
            try
            {
                return (T)Convert.ChangeType(_Value, typeof(T));
            }
            catch (Exception ex)
            {
                return pDefault;
            }
        }

        /// <summary>
        /// Upsert in two statements: count the rows with this key, then insert when there are none,
        /// or update every row with the key otherwise. Returns the result of the insert or update.
        /// </summary>
        public static bool SetSetting(string pKey, string pValue)
        {
            bool _Result = false;
            // ReplaceSqlQuote returns the array {key, value} with doubled quotes, and
            // string.Format spreads it over {0} and {1}.
            if (Common.DBController.ExecuteScalar<int>(string.Format("select count(*) from [Settings] where SET_Key = '{0}'", pKey.Replace("'", "''"))) <= 0)
                _Result = Common.DBController.ExecuteQuery(string.Format("insert into [Settings] (SET_Key, SET_Value) values ('{0}','{1}')", Common.ReplaceSqlQuote(pKey, pValue)));
            else
                _Result = Common.DBController.ExecuteQuery(string.Format("update [Settings] set SET_Value='{1}' where SET_Key='{0}'", Common.ReplaceSqlQuote(pKey, pValue)));
            return _Result;
        }

        /// <summary>
        /// Stores the number that the next non-peek GetContractCode will return. Example: after
        /// SetContractCode(5), the next code is CO00000005.
        /// </summary>
        public static void SetContractCode(int pNumber)
        {
            Common.SetSetting("NextContract", pNumber.ToString("f0"));
        }

        /// <summary>
        /// Returns the stored counter and, unless pPeek is set, stores counter+1. The first call on
        /// an empty table gives CO10000001 and leaves 10000002. pNoFormat returns the bare number.
        /// Above 99999999 the counter restarts at 1, not at 10000001.
        /// </summary>
        public static string GetContractCode(bool pPeek = false, bool pNoFormat = false)
        {
            int _Code = Common.GetNextNo("NextContract", pPeek, 10000001, 99999999);
            if (pNoFormat)
                return _Code.ToString();
            else
                return string.Format("{1}{0:00000000}", _Code, "CO");
        }

        public static void SetCustomerCode(int pNumber)
        {
            Common.SetSetting("NextCustomer", pNumber.ToString("f0"));
        }

        /// <summary>
        /// Same pattern as GetContractCode, with the "CU" prefix and the NextCustomer key.
        /// </summary>
        public static string GetCustomerCode(bool pPeek = false, bool pNoFormat = false)
        {
            int _Code = Common.GetNextNo("NextCustomer", pPeek, 10000001, 99999999);
            if (pNoFormat)
                return _Code.ToString();
            else
                return string.Format("{1}{0:00000000}", _Code, "CU");
        }

        public static void SetProductCode(int pNumber)
        {
            Common.SetSetting("NextProduct", pNumber.ToString("f0"));
        }

        /// <summary>
        /// Counts from 1 to 9999999 with no prefix. The format pads to at least five digits without
        /// truncating: 7 gives "00007" and 123456 gives "123456".
        /// </summary>
        public static string GetProductCode(bool pPeek = false, bool pNoFormat = false)
        {
            int _Code = Common.GetNextNo("NextProduct", pPeek, 1, 9999999);
            if (pNoFormat)
                return _Code.ToString();
            else
                return string.Format("{1}{0:00000}", _Code, "");
        }

        /// <summary>
        /// The key is "Next_" followed by the enum name, so each CompanyType keeps its own counter.
        /// </summary>
        public static void SetCompanyCode(int pNumber, CompanyType pType)
        {
            Common.SetSetting("Next_" + pType.ToString(), pNumber.ToString("f0"));
        }

        /// <summary>
        /// The first call for a type gives its two-letter prefix followed by 00000001. Example:
        /// Shipping gives SH00000001, because this counter starts at 1.
        /// </summary>
        public static string GetCompanyCode(CompanyType pType, bool pPeek = false, bool pNoFormat = false)
        {
            int _Code = Common.GetNextNo("Next_" + pType.ToString(), pPeek, 1, 99999999);
            if (pNoFormat)
                return _Code.ToString();
            else
                return string.Format("{1}{0:00000000}", _Code, Common.GetCompanyPrefix(pType));
        }

        /// <summary>
        /// Takes the first two letters of the enum name in upper case, e.g. Cargo becomes CA and
        /// Customer becomes CU.
        /// </summary>
        public static string GetCompanyPrefix(CompanyType pType)
        {
            return pType.ToString().Substring(0, 2).ToUpper();
        }

        /// <summary>
        /// Text that is not an integer is ignored, and nothing is stored.
        /// </summary>
        public static void SetInvoiceCode(long pGroupAutoID, string pNumber)
        {
            int _Number = 0;
            // TryParse uses the current culture and accepts surrounding whitespace and a leading
            // sign.
            if (!int.TryParse(pNumber, out _Number))
                return;
            Common.SetSetting("NextInvoie" + pGroupAutoID, _Number.ToString("f0"));
        }

        /// <summary>
        /// The key must match GetInvoiceCode's exactly, including its spelling, for the stored
        /// number to take effect.
        /// </summary>
        public static void SetInvoiceCode(long pGroupAutoID, int pNumber)
        {
            Common.SetSetting("NextInvoie" + pGroupAutoID, pNumber.ToString("f0"));
        }

        /// <summary>
        /// Each account group has its own counter. The prefix comes from GetGroupPrefix, so group 2
        /// first yields RE10000001.
        /// </summary>
        public static string GetInvoiceCode(long pGroupAutoID, bool pPeek = false, bool pNoFormat = false)
        {
            int _Code = Common.GetNextNo("NextInvoie" + pGroupAutoID, pPeek, 10000001, 99999999);
            if (pNoFormat)
                return _Code.ToString();
            else
                return string.Format("{1}{0:00000000}", _Code, Common.GetGroupPrefix(pGroupAutoID));
        }

        /// <summary>
        /// The key holds the six year-month digits and the sign, so this sets the counter for one
        /// month and one sign only.
        /// </summary>
        public static void SetShippingInvoiceCode(DateTime pDate, int pSign, int pNumber)
        {
            Common.SetSetting("NextInvoie" + pDate.ToString("yyyyMM") + "_" + pSign, pNumber.ToString("f0"));
        }

        /// <summary>
        /// Because the key changes with each month, the count starts again at 1 in every new month,
        /// and it wraps to 1 after 9999. Sign 1 gives prefix C and any other sign gives P. Example:
        /// the first sign-1 code of a month is C, then the six year-month digits, then -0001.
        /// </summary>
        public static string GetShippingInvoiceCode(DateTime pDate, int pSign, bool pPeek = false, bool pNoFormat = false)
        {
            int _Code = Common.GetNextNo("NextInvoie" + pDate.ToString("yyyyMM") + "_" + pSign, pPeek, 1, 9999);
            if (pNoFormat)
                return _Code.ToString();
            else
                return string.Format("{2}{1}-{0:0000}", _Code, pDate.ToString("yyyyMM"), pSign == 1 ? "C" : "P");
        }

        /// <summary>
        /// Same pattern as GetContractCode, with the "PA" prefix and the NextPayment key.
        /// </summary>
        public static string GetPaymentCode(bool pPeek = false, bool pNoFormat = false)
        {
            int _Code = Common.GetNextNo("NextPayment", pPeek, 10000001, 99999999);
            if (pNoFormat)
                return _Code.ToString();
            else
                return string.Format("{1}{0:00000000}", _Code, "PA");
        }

        /// <summary>
        /// Sets the per-group account counter read by GetAccountCode.
        /// </summary>
        public static void SetAccountCode(long pAccountGroupAutoID, int pNumber)
        {
            Common.SetSetting("NextAccount" + pAccountGroupAutoID, pNumber.ToString("f0"));
        }

        /// <summary>
        /// Three-digit codes, 1 to 999, per account group. Group 2 first yields C001, and after 999
        /// the count wraps to 1. Codes beyond this range can only come from a larger stored value.
        /// </summary>
        public static string GetAccountCode(long pAccountGroupAutoID, bool pPeek = false, bool pNoFormat = false)
        {
            int _Code = Common.GetNextNo("NextAccount" + pAccountGroupAutoID, pPeek, 1, 999);
            if (pNoFormat)
                return _Code.ToString();
            else
                return string.Format("{1}{0:000}", _Code, Common.GetAccountItemPrefix(pAccountGroupAutoID));
        }

        /// <summary>
        /// Same pattern as GetContractCode, with the "GL" prefix and the NextGL key.
        /// </summary>
        public static string GetGLCode(bool pPeek = false, bool pNoFormat = false)
        {
            int _Code = Common.GetNextNo("NextGL", pPeek, 10000001, 99999999);
            if (pNoFormat)
                return _Code.ToString();
            else
                return string.Format("{1}{0:00000000}", _Code, "GL");
        }

        /// <summary>
        /// The key uses pPrefix exactly as passed. To affect GetTranFieldCode, the caller must pass
        /// the header with the placeholders already expanded, since that is what the getter puts in
        /// its key.
        /// </summary>
        public static void SetTranFieldCode(string pFieldName, string pPrefix, int pValue)
        {
            string _Key = string.Format("code_{0}_{1}", pFieldName, pPrefix);
            Common.SetSetting(_Key, pValue.ToString());
        }

        /// <summary>
        /// Builds a code from a prefix template plus an auto number. pFormat is a custom numeric
        /// format such as "000"; when it is empty, eight digits are used.
        /// </summary>
        public static string GetTranFieldCode(string pFieldName, string pPrefix, string pFormat, bool pPeek = false, bool pNoFormat = false)
        {
            // Uses the database server's clock, so every client expands the placeholders from the
            // same time source.
            DateTime _Date = Common.DBController.GetSystemDateTime();
            // Placeholders are replaced literally and case-sensitively. {date} inserts slashes and
            // {time} a colon into the header, and both also become part of the counter key.
            string _Header = pPrefix.Replace("{date}", _Date.ToString("yyyy/MM/dd")).Replace("{time}", _Date.ToString("HH:mm")).Replace("{year}", _Date.ToString("yyyy")).Replace("{month}", _Date.ToString("MM")).Replace("{day}", _Date.ToString("dd")).Replace("{hour}", _Date.ToString("HH")).Replace("{minute}", _Date.ToString("mm")).Replace("{second}", _Date.ToString("ss"));
            // The key holds the expanded header, so each distinct header has its own counter. With
            // "{year}" the count restarts every year, and with "{second}" almost every call gets
            // 1.
            string _Key = string.Format("code_{0}_{1}", pFieldName, _Header);
            // Example: prefix "T{month}-" with pFormat "000" gives T, the two month digits, a dash
            // and 001 on the first call in that month.
            int _AutoNumber = Common.GetNextNo(_Key, pPeek, 1, 99999999);
            if (pNoFormat)
                return _AutoNumber.ToString();
            else if (!string.IsNullOrEmpty(pFormat))
                return string.Format("{1}{0:" + pFormat + "}", _AutoNumber, _Header);
            else
                return string.Format("{1}{0:00000000}", _AutoNumber, _Header);
        }

        /// <summary>
        /// Reads the counter from Settings, or pDefault when it is missing or empty. Unless pPeek
        /// is set, it stores the value plus one. Example: stored "42" returns 42 and saves 43, and
        /// stored "99" with pMaxNumber 99 returns 99 and saves 1.
        /// </summary>
        public static int GetNextNo(string pKey, bool pPeek = false, int pDefault = 1, int pMaxNumber = 99999999)
        {
            int _Result = pDefault;
            try
            {
                // The default is passed as text, because GetSetting returns strings.
                string _NumberString = Common.GetSetting(pKey, pDefault.ToString());
                // A non-numeric or out-of-range stored value throws here. The empty catch then
                // returns pDefault without advancing the counter.
                _Result = Convert.ToInt32(_NumberString);
                if (!pPeek)
                {
                    // The stored value is the number that the next call returns, which is why
                    // Set*Code methods store the desired next number directly.
                    int _Counter = _Result + 1;
                    // Wrapping goes to 1 and not to pDefault, so a series that starts at 10000001
                    // continues at 1 after the maximum.
                    if (_Counter > pMaxNumber)
                        _Counter = 1;
                    Common.SetSetting(pKey, _Counter.ToString());
                }
            }
            catch (Exception ex)
            {
            }
            return _Result;
        }

        /// <summary>
        /// Changes the array in place and returns it, so it can be passed straight to string.Format
        /// as the argument list. Only strings are changed, by doubling single quotes; numbers and
        /// other values pass through untouched.
        /// </summary>
        public static object[] ReplaceSqlQuote(params object[] pObjectList)
        {
            for (int I = 0; I < pObjectList.Length; ++I)
            {
                if (pObjectList[I] is string)
                    pObjectList[I] = (pObjectList[I] as string).Replace("'", "''");
            }
            return pObjectList;
        }

        public static void ReplaceParameter(string pSql, params object[] pObjectList)
        {
        }

        /// <summary>
        /// An argument matches only when it equals pKey exactly, ignoring case. "/DEBUG" matches
        /// "/debug", but "/debug=1" does not. GetCommandLineArgs also includes the program path as
        /// its first element.
        /// </summary>
        public static bool CheckSystemParameter(string pKey)
        {
            return Environment.GetCommandLineArgs().Where(_Args => string.Compare(pKey, _Args, true) == 0).Count() > 0;
        }

        /// <summary>
        /// Returns null on any failure, including a null image. The clone and bitmap are disposed
        /// after GetHicon, while the icon keeps its own icon handle.
        /// </summary>
        public static Icon ConvertImageToIcon(Image pImage)
        {
            try
            {
                Image _Clone = pImage.Clone() as Image;
                Bitmap _Bitmap = new Bitmap(_Clone);
                Icon _Result = Icon.FromHandle(_Bitmap.GetHicon());
                _Bitmap.Dispose();
                _Clone.Dispose();
                return _Result;
            }
            catch (Exception ex)
            {
                return (Icon)null;
            }
        }

        public static DialogResult ShowMessage(
          string pMessage,
          Message.MessageType pType)
        {
            return Message.ShowMessage(pMessage, pType, "");
        }

        /// <summary>
        /// Resolves against the folder of the entry executable, not the current directory.
        /// Path.Combine returns pFile unchanged when it is already rooted.
        /// </summary>
        public static string GetAppPath(string pFile = "")
        {
            FileInfo fileInfo = new FileInfo(Assembly.GetEntryAssembly().Location);
            if (string.IsNullOrEmpty(pFile))
                return fileInfo.Directory.FullName;
            else
                return Path.Combine(fileInfo.Directory.FullName, pFile);
        }

        /// <summary>
        /// Keeps the family of ControlFont and varies only size and style. The caller owns the new
        /// Font.
        /// </summary>
        public static Font GetFont(float pSize, FontStyle pStyle = FontStyle.Regular)
        {
            return new Font(Common.ControlFont.FontFamily, pSize, pStyle);
        }

        /// <summary>
        /// Replaces {d}, {m} and {y} with two-digit day, two-digit month and four-digit year. {mm}
        /// becomes the English month name and {MM} the zh-HK month name. Replace is case-sensitive,
        /// and "{m}" is not a substring of "{mm}", so the order of the calls does not matter.
        /// </summary>
        public static string FormatDisplay(string pText, DateTime pDateTime)
        {
            string _Result = pText;
            _Result = _Result.Replace("{d}", pDateTime.ToString("dd"));
            _Result = _Result.Replace("{m}", pDateTime.ToString("MM"));
            _Result = _Result.Replace("{y}", pDateTime.ToString("yyyy"));
            _Result = _Result.Replace("{mm}", pDateTime.ToString("MMMM", (IFormatProvider)Common.GetCulture()));
            _Result = _Result.Replace("{MM}", pDateTime.ToString("MMMM", (IFormatProvider)Common.GetCultureHK()));
            return _Result;
        }

        public static bool ShowServerSettingForm()
        {
            bool _Result = true;
            return _Result;
        }

        /// <summary>
        /// Each check statement is a format string whose {0} receives pAutoID, and its scalar is
        /// read as a count. The first count above zero shows the in-use error and stops; otherwise
        /// the user must confirm before the row is deleted by _auto_id. Returns false when blocked,
        /// declined or failed.
        /// </summary>
        public static bool DeleteRecord(string pTable, long pAutoID, params string[] pCheckStatementList)
        {
            bool _Result = false;
            bool _CanCheck = true;
            foreach (string _Statement in pCheckStatementList)
            {
                // Example: the statement "select count(*) from T where ref = {0}" with id 7 runs
                // as "... where ref = 7".
                string _CheckSQL = string.Format(_Statement, pAutoID);
                if (Common.DBController.ExecuteScalar<int>(_CheckSQL) > 0)
                {
                    Common.ShowMessage("資料正在使用中，不能刪除！", Message.MessageType.Error);
                    _CanCheck = false;
                    break;
                }
            }
            // The question dialog is compared with DialogResult.OK, which is the result
            // Message.ShowMessage gives when the user confirms.
            if (_CanCheck && Common.ShowMessage("是否確定刪除記錄？", Message.MessageType.Question) == DialogResult.OK)
                _Result = Common.DBController.ExecuteQuery(string.Format("delete from [{0}] where _auto_id = {1}", pTable, pAutoID));
            return _Result;
        }

        /// <summary>
        /// Returns Major.Minor.Build from the entry assembly and drops the Revision part.
        /// </summary>
        public static string GetVersion()
        {
            Version version = Assembly.GetEntryAssembly().GetName().Version;
            return string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
        }

        /// <summary>
        /// Uses the assembly that contains this class, which may differ from the entry assembly
        /// used by GetVersion.
        /// </summary>
        public static FileVersionInfo GetCurrentFileInfo()
        {
            var info = Assembly.GetExecutingAssembly();
            return  FileVersionInfo.GetVersionInfo(info.Location);
        }

        /// <summary>
        /// Returns an SQL expression fragment over INS_Qty, INS_Price and the percentage INS_HST.
        /// Example: qty 2, price 50 and HST 13 give a tax of 13 when pValuOnly is set, and a gross
        /// of 113 otherwise.
        /// </summary>
        public static string GetHSTTotalSql(bool pValuOnly)
        {
            if (pValuOnly)
                return "(INS_Qty * INS_Price) * (INS_HST/100)";
            else
                return "(INS_Qty * INS_Price) * (1 + INS_HST/100)";
        }

        /// <summary>
        /// Parses the HST setting with the current culture. TryParse leaves 0 when parsing fails.
        /// </summary>
        public static decimal GetHST()
        {
            decimal _Value = new decimal();
            decimal.TryParse(Common.GetSetting("HST", "0"), out _Value);
            return _Value;
        }

        /// <summary>
        /// Reads the date stored by SetSystemStartDate and parses it with the current culture. This
        /// is separate from the SystemStartDate field.
        /// </summary>
        public static DateTime GetSystemStartDate()
        {
            DateTime _Result = new DateTime(2000, 1, 1);
            DateTime.TryParse(Common.GetSetting("SystemStartDate", "2000/01/01"), out _Result);
            return _Result;
        }

        /// <summary>
        /// Stores the date as yyyy/MM/dd, the form GetSystemStartDate parses.
        /// </summary>
        public static void SetSystemStartDate(DateTime pDate)
        {
            Common.SetSetting("SystemStartDate", pDate.ToString("yyyy/MM/dd"));
        }

        /// <summary>
        /// Writes the file next to the executable, but only when it does not yet exist, so an
        /// existing file is never overwritten. Errors are swallowed.
        /// </summary>
        public static void SaveFile(string pFile, string pContent)
        {
            try
            {
                string _Filename = Common.GetAppPath(pFile);
                if (File.Exists(_Filename))
                    return;
                File.WriteAllText(_Filename, pContent);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// A null selection returns pDefault. Any other value goes through Convert.ToInt64, which
        /// throws when the value is not numeric.
        /// </summary>
        public static long GetComboID(ListingCommand pCombo, long pDefault = -1)
        {
            if (pCombo.SelectedValue == null)
                return pDefault;
            else
                return Convert.ToInt64(pCombo.SelectedValue);
        }

        public static long GetComboID(ComboBox pCombo, long pDefault = -1)
        {
            if (pCombo.SelectedValue == null)
                return pDefault;
            else
                return Convert.ToInt64(pCombo.SelectedValue);
        }

        /// <summary>
        /// Invoice prefix by group id: 1 DE, 2 RE, 3 MA, and AF for any other id.
        /// </summary>
        public static string GetGroupPrefix(long pGroupAutoID)
        {
            if (pGroupAutoID == 1L)
                return "DE";
            if (pGroupAutoID == 2L)
                return "RE";
            if (pGroupAutoID == 3L)
                return "MA";
            return "AF";
        }

        /// <summary>
        /// Account code prefix: 1 P, 2 C, and O for 3 and every other id.
        /// </summary>
        public static string GetAccountItemPrefix(long pGroupAutoID)
        {
            if (pGroupAutoID == 1L)
                return "P";
            if (pGroupAutoID == 2L)
                return "C";
            if (pGroupAutoID == 3L)
                return "O";
            return "O";
        }

        /// <summary>
        /// Reads the group name from AccountGroup. A missing row returns the fixed general caption.
        /// </summary>
        public static string GetGroupCaption(long pGroupAutoID, EventType pType = EventType.Flat)
        {
            DataTable _Table = Common.DBController.Fill(string.Format("select * from AccountGroup where _auto_id = {0}", pGroupAutoID));
            if (_Table.Rows.Count > 0)
            {
                // For car events this overrides the caption of group 1 in the in-memory table
                // only; the database row is unchanged.
                if (pType == EventType.Car && pGroupAutoID == 1L)
                    _Table.Rows[0]["grp_name"] = "保證金";
                return _Table.Rows[0]["grp_name"].ToString();
            }
            else
                return "一般";
        }

        /// <summary>
        /// pIsEnglish picks an English or a Chinese unit. Enum values not listed here give an empty
        /// string.
        /// </summary>
        public static string GetPaidTypeUnit(PaidType pType, bool pIsEnglish)
        {
            switch (pType)
            {
                case PaidType.Daily:
                    return pIsEnglish ? "Daily" : "日";
                case PaidType.Monthly:
                    return pIsEnglish ? "Monthly" : "月";
                case PaidType.Yearly:
                    return pIsEnglish ? "Yearly" : "年";
                default:
                    return "";
            }
        }

        public static string GetPaidTypeCaption(PaidType pType)
        {
            switch (pType)
            {
                case PaidType.Daily:
                    return "日租";
                case PaidType.Monthly:
                    return "月租";
                case PaidType.Yearly:
                    return "年租";
                default:
                    return "";
            }
        }

        public static string GetEventCaption(EventType pType)
        {
            switch (pType)
            {
                case EventType.Flat:
                    return "迷你倉";
                case EventType.Car:
                    return "車輛";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Unlisted values fall back to the same caption as None.
        /// </summary>
        public static string GetGenerateString(EventGenerateType pType)
        {
            switch (pType)
            {
                case EventGenerateType.None:
                    return "沒有";
                case EventGenerateType.Daily:
                    return "每日";
                case EventGenerateType.Monthly:
                    return "每月";
                case EventGenerateType.Yearly:
                    return "每年";
                case EventGenerateType.Weekly:
                    return "每星期";
                default:
                    return "沒有";
            }
        }

        /// <summary>
        /// Only Land, Rate and Fee map to a mor_ column name. Every other case breaks out of the
        /// switch and returns an empty string, so callers must handle "".
        /// </summary>
        public static string GetCOAPaymentTypeField(COAPaymentType pType)
        {
            switch (pType)
            {
                case COAPaymentType.Mortgage:
                    break;
                case COAPaymentType.MortgageInterest:
                    break;
                case COAPaymentType.Land:
                    return "mor_land";
                case COAPaymentType.Rate:
                    return "mor_rate";
                case COAPaymentType.Fee:
                    return "mor_fee";
                case COAPaymentType.Insurance:
                    break;
                case COAPaymentType.Water:
                    break;
                case COAPaymentType.Electric:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Captions exist for the same three cases as GetCOAPaymentTypeField, and every other case
        /// returns "".
        /// </summary>
        public static string GetCOAPaymentTypeCaption(COAPaymentType pType)
        {
            switch (pType)
            {
                case COAPaymentType.Mortgage:
                    break;
                case COAPaymentType.MortgageInterest:
                    break;
                case COAPaymentType.Land:
                    return "地租";
                case COAPaymentType.Rate:
                    return "差餉";
                case COAPaymentType.Fee:
                    return "管理費";
                case COAPaymentType.Insurance:
                    break;
                case COAPaymentType.Water:
                    break;
                case COAPaymentType.Electric:
                    break;
            }
            return "";
        }

        public static string GetProductPercentType(ProductPercentType pType)
        {
            switch (pType)
            {
                case ProductPercentType.TotalAmount:
                    return "總金額";
                case ProductPercentType.AllMonthAmount:
                    return "所有租金金額";
                case ProductPercentType.OneMonthAmount:
                    return "單一租金金額";
                default:
                    return "";
            }
        }

        public static string GetEditorSearchOptionCaption(EditorSearchOption pOption)
        {
            switch (pOption)
            {
                case EditorSearchOption.All:
                    return "所有";
                case EditorSearchOption.Input:
                    return "輸入";
                case EditorSearchOption.Empty:
                    return "空白";
                default:
                    return "";
            }
        }

        public static string GetNamingCaption(NamingType pType)
        {
            switch (pType)
            {
                case NamingType.Origin:
                    return "產地";
                case NamingType.Stock:
                    return "倉庫";
            }
            return "";
        }

        public static string GetCompanyCaption(CompanyType pType)
        {
            switch (pType)
            {
                case CompanyType.Shipping:
                    return "船公司";
                case CompanyType.Cargo:
                    return "交單運輸";
                case CompanyType.Import:
                    return "入口公司代理";
                case CompanyType.Export:
                    return "外國發貨公司";
                case CompanyType.Agent:
                    return "香港代理";
                case CompanyType.Customer:
                    return "客戶";
                case CompanyType.Supplier:
                    return "供應商";
                case CompanyType.Others:
                    return "其他";
                default:
                    return "";
            }
        }

        public static string GetMappingTypeCaptiom(MappingType pType)
        {
            switch (pType)
            {
                case MappingType.AutoID:
                    return "參考數值";
                case MappingType.Text:
                    return "文字";
                case MappingType.Number:
                    return "數字";
                case MappingType.Date:
                    return "日期";
                case MappingType.Time:
                    return "時間";
                case MappingType.DateTime:
                    return "日期時間";
                case MappingType.TrueFalse:
                    return "布林值";
                case MappingType.ComboBox:
                    return "項目選擇";
                case MappingType.ComboBoxText:
                    return "項目選擇(可輸入)";
                case MappingType.Selection:
                    return "選擇";
                case MappingType.TextArea:
                    return "段落";
                case MappingType.File:
                    return "檔案";
                case MappingType.List:
                    return "選擇列表";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Builds one row per enum name, with the numeric value cast to long in _auto_id and the
        /// name in kind_name. It can serve as a lookup source for the enum. Two names sharing one
        /// value would produce duplicate ids.
        /// </summary>
        public static DataTable GetChartOfAccountKindTable()
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("_auto_id", typeof(long));
            dataTable.Columns.Add("kind_name", typeof(string));
            foreach (string name in Enum.GetNames(typeof(ChartOfAccountKind)))
            {
                ChartOfAccountKind chartOfAccountKind = (ChartOfAccountKind)Enum.Parse(typeof(ChartOfAccountKind), name);
                dataTable.Rows.Add((long)chartOfAccountKind, chartOfAccountKind.ToString());
            }
            return dataTable;
        }

        /// <summary>
        /// Returns the first IPv4 address in the order DNS reports them for this host, or "" when
        /// there is none; IPv6 entries are skipped.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            IPHostEntry hostEntry = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress address in hostEntry.AddressList)
            {
                if (address.AddressFamily == AddressFamily.InterNetwork)
                    return address.ToString();
            }
            return "";
        }

        /// <summary>
        /// Centers text on both axes. The caller owns and should dispose the returned StringFormat.
        /// </summary>
        public static StringFormat GetStringFormat()
        {
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            return stringFormat;
        }

        /// <summary>
        /// A new CultureInfo is built on each call. FormatDisplay uses it for English month names.
        /// </summary>
        public static CultureInfo GetCulture()
        {
            CultureInfo cultureInfo = new CultureInfo("en-US");
            return cultureInfo;
        }

        public static CultureInfo GetCultureHK()
        {
            CultureInfo cultureInfo = new CultureInfo("zh-HK");
            return cultureInfo;
        }

        public static StringFormat GetStringFormat(StringFormatFlags pOption)
        {
            StringFormat stringFormat = new StringFormat(pOption);
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            return stringFormat;
        }

        /// <summary>
        /// Returns the most recently added top-level group, or null when the collection is empty.
        /// </summary>
        public static Common.UserKeyInfo GetLastUserKeyInfo()
        {
            if (Common.UserKeyCollection.Count > 0)
            {
                return Common.UserKeyCollection[Common.UserKeyCollection.Count - 1];
            }
            else
            {
                return (Common.UserKeyInfo)null;
            }
        }

        /// <summary>
        /// Appends a new top-level entry and returns it. AddUserKeyInfo then files later keys under
        /// it, since it always uses the last entry.
        /// </summary>
        public static Common.UserKeyInfo NewUserKeyInfo(string pKey, string pCaption)
        {
            Common.UserKeyCollection.Add(new Common.UserKeyInfo());
            return Common.UserKeyCollection[Common.UserKeyCollection.Count - 1];
        }

        /// <summary>
        /// Registers a permission key once. Duplicates are detected through the flat UserKeyList
        /// across all groups, not within one group.
        /// </summary>
        public static void AddUserKeyInfo(string pKey, string pCaption)
        {
            // Because UserKeyList is checked first, a key already registered under one group is
            // not added under a later group.
            if (Common.UserKeyList.Contains(pKey))
                return;
            Common.UserKeyInfo _LastUserKeyInfo = Common.GetLastUserKeyInfo();
            if (_LastUserKeyInfo == null)
            {
                _LastUserKeyInfo = Common.NewUserKeyInfo("", "");
            }
            // The key is added as a child of the last group, and a blank group is created first
            // when none exists.
            _LastUserKeyInfo.List.Add(new Common.UserKeyInfo()
            {
                Key = pKey,
                Caption = pCaption
            });
            Common.UserKeyList.Add(pKey);
        }

        /// <summary>
        /// Records every key that is asked about in CheckedKeyList, where repeated keys simply
        /// overwrite. Admin always passes. Anyone else passes only when the exact, case-sensitive
        /// key is in LoginUserSecurity.
        /// </summary>
        public static bool CheckUserKey(string pKey)
        {
            bool _Result = true;
            Common.CheckedKeyList[pKey] = pKey;
            // IsAdmin reads LoginUser.Login, so a user must be logged in before any check.
            if (!Common.IsAdmin())
                return Common.LoginUserSecurity.Contains(pKey);
            return _Result;
        }

        /// <summary>
        /// Rebuilds LoginUserSecurity from UserSecurity rows for the current user id.
        /// </summary>
        public static void RefreshUserSecurity()
        {
            // Clearing first means keys from a previous login never survive, even when the reload
            // is skipped below.
            Common.LoginUserSecurity.Clear();
            // With no user, or an id of 0 or less, the list stays empty. The designer account (id
            // -1) therefore has no rows loaded, but CheckUserKey still passes it through IsAdmin,
            // because its login is admin.
            if (Common.LoginUser == null || Common.LoginUser.ID <= 0L)
                return;
            DataTable _Table = Common.DBController.Fill(string.Format("select * from UserSecurity \r\n                                                                                where uss_usr_auto_id = {0}", Common.LoginUser.ID));
            foreach (DataRow dataRow in _Table.Rows)
                Common.LoginUserSecurity.Add(dataRow["uss_key"].ToString());
        }

        /// <summary>
        /// Takes fore and back colors from the listing row behind the editor's combo box id. When
        /// either color is absent or unreadable, it uses the system window colors.
        /// </summary>
        public static void SetupComboxBoxColor(this MappingEdit pEdit)
        {
            if (pEdit == null)
                return;
            long _ComboBoxID = pEdit.ComboBoxAutoID;
            Color _ForeColor = Color.Empty;
            Color _BackColor = Color.Empty;
            // An id of 0 or less skips the lookup, so the editor receives the system colors.
            if (_ComboBoxID > 0L)
            {
                DataRow _FindListing = ShippingTranEdit.FindListing(_ComboBoxID);
                if (_FindListing != null)
                {
                    try
                    {
                        // Colors are stored as ARGB integers. A stored 0 gives transparent black,
                        // which is not equal to Color.Empty and so still counts as set.
                        _ForeColor = Color.FromArgb(Convert.ToInt32(_FindListing["lst_forecolor"]));
                        _BackColor = Color.FromArgb(Convert.ToInt32(_FindListing["lst_backcolor"]));
                    }
                    catch (Exception ex)
                    {
                    }
                }
            }
            // Both colors must be set. If only one converts, both fall back to the system colors.
            if (_ForeColor != Color.Empty && _BackColor != Color.Empty)
                pEdit.SetComboBoxColor(_ForeColor, _BackColor);
            else
                pEdit.SetComboBoxColor(SystemColors.WindowText, SystemColors.Window);
        }

        /// <summary>
        /// Each appearance needs its UseFont option turned on, or DevExpress keeps its default
        /// font. Pages are handled by the page overload, so their own appearances get the same
        /// font.
        /// </summary>
        public static void SetApperance(this DevExpress.XtraTab.XtraTabControl pControl, Font pFont)
        {
            pControl.Appearance.Font = pFont;
            pControl.Appearance.Options.UseFont = true;
            pControl.AppearancePage.Header.Font = pFont;
            pControl.AppearancePage.Header.Options.UseFont = true;
            pControl.AppearancePage.HeaderActive.Font = pFont;
            pControl.AppearancePage.HeaderActive.Options.UseFont = true;
            pControl.AppearancePage.HeaderDisabled.Font = pFont;
            pControl.AppearancePage.HeaderDisabled.Options.UseFont = true;
            pControl.AppearancePage.HeaderHotTracked.Font = pFont;
            pControl.AppearancePage.HeaderHotTracked.Options.UseFont = true;
            pControl.AppearancePage.PageClient.Font = pFont;
            pControl.AppearancePage.PageClient.Options.UseFont = true;
            // Every existing page is covered, but pages added after this call are not.
            foreach (DevExpress.XtraTab.XtraTabPage _Page in pControl.TabPages)
                _Page.SetApperance(pFont);
        }

        public static void SetApperance(this DevExpress.XtraTab.XtraTabPage pControl, Font pFont)
        {
            pControl.Appearance.Header.Font = pFont;
            pControl.Appearance.Header.Options.UseFont = true;
            pControl.Appearance.HeaderActive.Font = pFont;
            pControl.Appearance.HeaderActive.Options.UseFont = true;
            pControl.Appearance.HeaderDisabled.Font = pFont;
            pControl.Appearance.HeaderDisabled.Options.UseFont = true;
            pControl.Appearance.HeaderHotTracked.Font = pFont;
            pControl.Appearance.HeaderHotTracked.Options.UseFont = true;
            pControl.Appearance.PageClient.Font = pFont;
            pControl.Appearance.PageClient.Options.UseFont = true;
        }

        /// <summary>
        /// Covers the listed grid parts only; other appearances, such as the empty area or preview,
        /// keep their defaults.
        /// </summary>
        public static void SetApperance(this GridView pControl, Font pFont)
        {
            pControl.Appearance.HeaderPanel.Font = pFont;
            pControl.Appearance.HeaderPanel.Options.UseFont = true;
            pControl.Appearance.Row.Font = pFont;
            pControl.Appearance.Row.Options.UseFont = true;
            pControl.Appearance.ViewCaption.Font = pFont;
            pControl.Appearance.ViewCaption.Options.UseFont = true;
            pControl.Appearance.TopNewRow.Font = pFont;
            pControl.Appearance.TopNewRow.Options.UseFont = true;
            pControl.Appearance.GroupRow.Font = pFont;
            pControl.Appearance.GroupRow.Options.UseFont = true;
            pControl.Appearance.GroupPanel.Font = pFont;
            pControl.Appearance.GroupPanel.Options.UseFont = true;
            pControl.Appearance.GroupFooter.Font = pFont;
            pControl.Appearance.GroupFooter.Options.UseFont = true;
            pControl.Appearance.GroupButton.Font = pFont;
            pControl.Appearance.GroupButton.Options.UseFont = true;
            pControl.Appearance.HideSelectionRow.Font = pFont;
            pControl.Appearance.HideSelectionRow.Options.UseFont = true;
            pControl.Appearance.FooterPanel.Font = pFont;
            pControl.Appearance.FooterPanel.Options.UseFont = true;
            pControl.Appearance.FocusedRow.Font = pFont;
            pControl.Appearance.FocusedRow.Options.UseFont = true;
            pControl.Appearance.FocusedCell.Font = pFont;
            pControl.Appearance.FocusedCell.Options.UseFont = true;
            pControl.Appearance.FilterPanel.Font = pFont;
            pControl.Appearance.FilterPanel.Options.UseFont = true;
            pControl.Appearance.ColumnFilterButton.Font = pFont;
            pControl.Appearance.ColumnFilterButton.Options.UseFont = true;
        }

        /// <summary>
        /// Covers the editor and its dropdown in every state listed, each with UseFont enabled.
        /// </summary>
        public static void SetApperance(this DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit pControl, Font pFont)
        {
            pControl.Appearance.Font = pFont;
            pControl.Appearance.Options.UseFont = true;
            pControl.AppearanceDisabled.Font = pFont;
            pControl.AppearanceDisabled.Options.UseFont = true;
            pControl.AppearanceDropDown.Font = pFont;
            pControl.AppearanceDropDown.Options.UseFont = true;
            pControl.AppearanceDropDownHeader.Font = pFont;
            pControl.AppearanceDropDownHeader.Options.UseFont = true;
            pControl.AppearanceFocused.Font = pFont;
            pControl.AppearanceFocused.Options.UseFont = true;
            pControl.AppearanceReadOnly.Font = pFont;
            pControl.AppearanceReadOnly.Options.UseFont = true;
        }

        /// <summary>
        /// Shortcut with no format and summaries off: it passes FormatType.None and an empty
        /// format, so no display format or sum is set.
        /// </summary>
        public static GridColumn AddNewColumn(
          this GridView pGridView,
          string pCaption,
          string pField,
          int pWidth,
          HorzAlignment pAlignment)
        {
            return pGridView.AddNewColumn(pCaption, pField, pWidth, FormatType.None, "", pAlignment, false, false);
        }

        /// <summary>
        /// Adds a visible column at the end of the view.
        /// </summary>
        public static GridColumn AddNewColumn(
          this GridView pGridView,
          string pCaption,
          string pField,
          int pWidth = -1,
          FormatType pFormatType = FormatType.None,
          string pFormat = "",
          HorzAlignment pAlignment = HorzAlignment.Near,
          bool pNoSummary = false,
          bool pUseCustomFormat = false)
        {
            GridColumn _GridColumn = new GridColumn();
            // The display format is applied only when pFormat is non-empty, so pFormatType alone
            // has no effect.
            if (!string.IsNullOrEmpty(pFormat))
            {
                _GridColumn.DisplayFormat.FormatType = pFormatType;
                _GridColumn.DisplayFormat.FormatString = pFormat;
                // Numeric columns get a Sum summary in the same format, e.g. pFormat "n2" gives
                // "{0:n2}", unless pNoSummary is set.
                if (!pNoSummary && pFormatType == FormatType.Numeric)
                    _GridColumn.Summary.Add(DevExpress.Data.SummaryItemType.Sum, pField, "{0:" + pFormat + "}");
            }
            _GridColumn.Caption = pCaption;
            _GridColumn.FieldName = pField;
            // A width of zero or less means 100.
            if (pWidth > 0)
                _GridColumn.Width = pWidth;
            else
                _GridColumn.Width = 100;
            _GridColumn.AppearanceCell.TextOptions.HAlignment = pAlignment;
            _GridColumn.AppearanceCell.Options.UseTextOptions = true;
            _GridColumn.AppearanceHeader.TextOptions.HAlignment = pAlignment;
            _GridColumn.AppearanceHeader.Options.UseTextOptions = true;
            // Tag is set to true only when a custom format is requested and is otherwise left as
            // it was, so code reading Tag must allow null.
            if (pUseCustomFormat)
                _GridColumn.Tag = pUseCustomFormat;
            _GridColumn.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
            // The column cannot be hidden from the column chooser, and the auto-filter row matches
            // by substring.
            _GridColumn.OptionsColumn.AllowShowHide = false;
            _GridColumn.OptionsFilter.ShowEmptyDateFilter = true;
            _GridColumn.OptionsFilter.ShowBlanksFilterItems = DefaultBoolean.True;
            _GridColumn.Visible = true;
            pGridView.Columns.Add(_GridColumn);
            return _GridColumn;
        }

        /// <summary>
        /// Grand-total field values get a bold copy of pFont and everything else gets pFont. A new
        /// bold Font is created on each call.
        /// </summary>
        public static void SetApperance(this PivotGridControl pControl, Font pFont)
        {
            Font font = new Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);
            pControl.Appearance.GrandTotalCell.Font = pFont;
            pControl.Appearance.GrandTotalCell.Options.UseFont = true;
            pControl.Appearance.HeaderArea.Font = pFont;
            pControl.Appearance.HeaderArea.Options.UseFont = true;
            pControl.Appearance.RowHeaderArea.Font = pFont;
            pControl.Appearance.RowHeaderArea.Options.UseFont = true;
            pControl.Appearance.TotalCell.Font = pFont;
            pControl.Appearance.TotalCell.Options.UseFont = true;
            pControl.Appearance.DataHeaderArea.Font = pFont;
            pControl.Appearance.DataHeaderArea.Options.UseFont = true;
            pControl.Appearance.Cell.Font = pFont;
            pControl.Appearance.Cell.Options.UseFont = true;
            pControl.Appearance.SelectedCell.Font = pFont;
            pControl.Appearance.SelectedCell.Options.UseFont = true;
            pControl.Appearance.FieldHeader.Font = pFont;
            pControl.Appearance.FieldHeader.Options.UseFont = true;
            pControl.Appearance.FieldValue.Font = pFont;
            pControl.Appearance.FieldValue.Options.UseFont = true;
            pControl.Appearance.FieldValueGrandTotal.Font = font;
            pControl.Appearance.FieldValueGrandTotal.Options.UseFont = true;
            pControl.Appearance.FieldValueTotal.Font = pFont;
            pControl.Appearance.FieldValueTotal.Options.UseFont = true;
        }

        /// <summary>
        /// Report pivot version. It covers fewer appearances than the screen pivot overload but
        /// applies the same bold grand-total rule.
        /// </summary>
        public static void SetApperance(this XRPivotGrid pControl, Font pFont)
        {
            Font font = new Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);
            pControl.Appearance.GrandTotalCell.Font = pFont;
            pControl.Appearance.GrandTotalCell.Options.UseFont = true;
            pControl.Appearance.TotalCell.Font = pFont;
            pControl.Appearance.TotalCell.Options.UseFont = true;
            pControl.Appearance.Cell.Font = pFont;
            pControl.Appearance.Cell.Options.UseFont = true;
            pControl.Appearance.FieldHeader.Font = pFont;
            pControl.Appearance.FieldHeader.Options.UseFont = true;
            pControl.Appearance.FieldValue.Font = pFont;
            pControl.Appearance.FieldValue.Options.UseFont = true;
            pControl.Appearance.FieldValueGrandTotal.Font = font;
            pControl.Appearance.FieldValueGrandTotal.Options.UseFont = true;
            pControl.Appearance.FieldValueTotal.Font = pFont;
            pControl.Appearance.FieldValueTotal.Options.UseFont = true;
        }

        /// <summary>
        /// Modified record values are shown bold and every other listed state uses pFont.
        /// </summary>
        public static void SetApperance(this PropertyGridControl pControl, Font pFont)
        {
            Font font = new Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);
            pControl.Appearance.Category.Font = pFont;
            pControl.Appearance.Category.Options.UseFont = true;
            pControl.Appearance.DisabledRow.Font = pFont;
            pControl.Appearance.DisabledRow.Options.UseFont = true;
            pControl.Appearance.DisabledRecordValue.Font = pFont;
            pControl.Appearance.DisabledRecordValue.Options.UseFont = true;
            pControl.Appearance.Empty.Font = pFont;
            pControl.Appearance.Empty.Options.UseFont = true;
            pControl.Appearance.FocusedCell.Font = pFont;
            pControl.Appearance.FocusedCell.Options.UseFont = true;
            pControl.Appearance.FocusedRecord.Font = pFont;
            pControl.Appearance.FocusedRecord.Options.UseFont = true;
            pControl.Appearance.FocusedRow.Font = pFont;
            pControl.Appearance.FocusedRow.Options.UseFont = true;
            pControl.Appearance.HideSelectionRow.Font = pFont;
            pControl.Appearance.HideSelectionRow.Options.UseFont = true;
            pControl.Appearance.ModifiedRecordValue.Font = font;
            pControl.Appearance.ModifiedRecordValue.Options.UseFont = true;
            pControl.Appearance.ModifiedRow.Font = pFont;
            pControl.Appearance.ModifiedRow.Options.UseFont = true;
            pControl.Appearance.PressedRow.Font = pFont;
            pControl.Appearance.PressedRow.Options.UseFont = true;
            pControl.Appearance.ReadOnlyRecordValue.Font = pFont;
            pControl.Appearance.ReadOnlyRecordValue.Options.UseFont = true;
            pControl.Appearance.ReadOnlyRow.Font = pFont;
            pControl.Appearance.ReadOnlyRow.Options.UseFont = true;
            pControl.Appearance.RecordValue.Font = pFont;
            pControl.Appearance.RecordValue.Options.UseFont = true;
        }

        /// <summary>
        /// Row grand-total headers get the fixed total caption, and column grand-total headers show
        /// their data field's caption. Attached in SetFooterGridLayout.
        /// </summary>
        private static void OnPivotFieldValueDisplayText(object sender, DevExpress.XtraReports.UI.PivotGrid.PivotFieldDisplayTextEventArgs e)
        {
            if (!e.IsColumn && e.ValueType == PivotGridValueType.GrandTotal)
                e.DisplayText = "總數:";
            else if (e.IsColumn && e.ValueType == PivotGridValueType.GrandTotal)
                e.DisplayText = e.DataField.Caption;
        }

        private static void OnPivotCustomDrawCell(object sender, DevExpress.XtraReports.UI.PivotGrid.PivotCellDisplayTextEventArgs e)
        {
            if (e.RowValueType != PivotGridValueType.GrandTotal || e.DataField == null)
                return;
            XRPivotGrid xrPivotGrid = sender as XRPivotGrid;
            if (xrPivotGrid == null)
                return;
            Font font = new Font(xrPivotGrid.Appearance.GrandTotalCell.Font.FontFamily, xrPivotGrid.Appearance.GrandTotalCell.Font.Size, FontStyle.Bold);
            e.DataField.Appearance.Cell.Font = font;
        }

        /// <summary>
        /// In grand-total rows, exported cells are bold, using the family and size of the grid's
        /// GrandTotalCell font.
        /// </summary>
        private static void OnPivotaPrintCell(object sender, DevExpress.XtraReports.UI.PivotGrid.CustomExportCellEventArgs e)
        {
            if (e.RowValue.ValueType != PivotGridValueType.GrandTotal)
                return;
            XRPivotGrid xrPivotGrid = sender as XRPivotGrid;
            if (xrPivotGrid == null)
                return;
            Font font = new Font(xrPivotGrid.Appearance.GrandTotalCell.Font.FontFamily, xrPivotGrid.Appearance.GrandTotalCell.Font.Size, FontStyle.Bold);
            e.Appearance.Font = font;
        }

        /// <summary>
        /// Prepares a report pivot so that it mirrors the on-screen footer pivot. Each call
        /// subscribes the two handlers again, so it should run once per report pivot.
        /// </summary>
        public static void SetFooterGridLayout(
          XRPivotGrid pPivotGrid,
          GridFooterControl pGridFooter,
          MemoryStream pStream,
          Font pFont)
        {
            // Reads the layout from the stream's current position, so the caller must position the
            // stream at the start of the saved layout.
            pPivotGrid.RestoreLayoutFromStream(pStream);
            pPivotGrid.SetApperance(pFont);
            // The font is applied before the handlers are attached. OnPivotaPrintCell later reads
            // the GrandTotalCell font that SetApperance has just set.
            pPivotGrid.FieldValueDisplayText += new EventHandler<DevExpress.XtraReports.UI.PivotGrid.PivotFieldDisplayTextEventArgs>(OnPivotFieldValueDisplayText);
            pPivotGrid.PrintCell += new EventHandler<DevExpress.XtraReports.UI.PivotGrid.CustomExportCellEventArgs>(OnPivotaPrintCell);
            // Copies each screen field's name, area, caption, width, grand-total format and
            // grand-total alignment into the report pivot.
            foreach (PivotGridField pivotGridField in pGridFooter.GetPivotGrid().Fields)
            {
                pPivotGrid.Fields.Add(pivotGridField.FieldName, pivotGridField.Area);
                pPivotGrid.Fields[pivotGridField.FieldName].Caption = pivotGridField.Caption;
                pPivotGrid.Fields[pivotGridField.FieldName].Width = pivotGridField.Width;
                pPivotGrid.Fields[pivotGridField.FieldName].GrandTotalCellFormat.FormatType = pivotGridField.GrandTotalCellFormat.FormatType;
                pPivotGrid.Fields[pivotGridField.FieldName].GrandTotalCellFormat.FormatString = pivotGridField.GrandTotalCellFormat.FormatString;
                pPivotGrid.Fields[pivotGridField.FieldName].Appearance.FieldValueGrandTotal.TextOptions.HAlignment = pivotGridField.Appearance.ValueGrandTotal.TextOptions.HAlignment;
            }
        }

        /// <summary>
        /// Groups the source rows by the distinct combinations of pFieldList and adds one decimal
        /// column per option, filled with that option's Compute result over the group. Example:
        /// rows (A,10), (A,5), (B,7), key k and Sum(v) give A 15 and B 7.
        /// </summary>
        public static DataTable MakePivotColumn(
          DataTable pSourceDataTable,
          List<string> pFieldList,
          List<PivotOptions> pOptions)
        {
            DataTable _Result = null;
            DataView _MainDataView = new DataView(pSourceDataTable);
            // ToTable with distinct=true keeps only the key columns and one row per combination.
            _Result = _MainDataView.ToTable(true, pFieldList.ToArray());
            DataView _DataView = new DataView(_Result);
            _DataView.Sort = string.Join(",", pFieldList);
            // The option columns are added after the distinct table is built, so they start empty.
            pOptions.ForEach(_Option => _Result.Columns.Add(_Option.FieldName, typeof(decimal)));
            foreach (DataRowView _DataRowView in _DataView)
            {
                List<object> _List = new List<object>();
                pFieldList.ForEach(_Field => _List.Add(_DataRowView[_Field]));
                // FindRows needs the view sorted on exactly the key columns, in the same order as
                // the search values.
                _MainDataView.Sort = string.Join(",", pFieldList);
                DataRowView[] _FindRows = _MainDataView.FindRows(_List.ToArray());
                // Each group is copied into a clone, so Compute sees only that group's rows; the
                // option's own filter is then applied within it.
                DataTable _ComputeDataTable = pSourceDataTable.Clone();
                foreach (DataRowView dataRowView in _FindRows)
                    _ComputeDataTable.Rows.Add(dataRowView.Row.ItemArray);
                // Compute<decimal> casts the raw result, so each expression must yield a decimal,
                // e.g. a Sum over a decimal column. A group whose filter matches nothing gets 0.
                pOptions.ForEach(_Option => _DataRowView[_Option.FieldName] = _ComputeDataTable.Compute<decimal>(_Option.ComputeExpression, _Option.ComputeFilter, Decimal.Zero));
            }
            return _Result;
        }

        /// <summary>
        /// Builds a read-only grid with no menus, no group panel and no filter UI. Columns must be
        /// added explicitly, because auto-population is off.
        /// </summary>
        public static GridControl GetNewGridControl(Font pFont, bool pAllowFilter = false)
        {
            GridControl gridControl = new GridControl();
            GridView gridView = new GridView();
            gridControl.MainView = gridView;
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
            gridView.ActiveFilterEnabled = false;
            gridView.OptionsView.ColumnAutoWidth = false;
            // With auto-population off, binding a data source adds no columns; AddNewColumn or a
            // restored layout must supply them.
            gridView.OptionsBehavior.AutoPopulateColumns = false;
            gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsSelection.EnableAppearanceFocusedCell = true;
            gridView.OptionsView.ShowAutoFilterRow = false;
            gridView.OptionsFilter.AllowFilterEditor = false;
            gridView.OptionsMenu.EnableColumnMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
            gridView.OptionsMenu.EnableGroupPanelMenu = false;
            gridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsCustomization.AllowFilter = false;
            gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            // Turns on the filter row, header filter buttons and filter customization together.
            if (pAllowFilter)
            {
                gridView.OptionsView.ShowAutoFilterRow = true;
                gridView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.Button;
                gridView.OptionsCustomization.AllowFilter = true;
            }
            gridView.SetApperance(pFont);
            return gridControl;
        }

        /// <summary>
        /// Returns the latest exp_date for a flat's expenses whose account name or other name
        /// equals pName, or null when none match.
        /// </summary>
        public static System.DateTime? GetExpenseDateByName(
          long pFlatAutoID,
          string pName,
          System.DateTime? pStartDate,
          System.DateTime? pEndDate,
          bool? pPaid = null)
        {
            System.DateTime? nullable = new System.DateTime?();
            string _SWhere = "";
            List<string> _Condition = new List<string>();
            _Condition.Add(string.Format(" exp_flat_auto_id = {0} ", pFlatAutoID));
            // ReplaceSqlQuote returns an array, which string.Format spreads, so both {0}
            // placeholders receive the quote-escaped name.
            _Condition.Add(string.Format(" (acc_name = '{0}' or acc_othername = '{0}') ", Common.ReplaceSqlQuote(pName)));
            // pPaid null filters on exp_date with no invoice condition. True filters on
            // inv_paydate and requires an invoice. False filters on exp_date and requires no
            // invoice.
            if (!pPaid.HasValue)
            {
                if (pStartDate.HasValue)
                    _Condition.Add(string.Format(" exp_date >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
                // The end date is made inclusive by comparing with the next day: an end date of
                // the 31st gives "< the 1st", which keeps any time of day on the 31st.
                if (pEndDate.HasValue)
                    _Condition.Add(string.Format(" exp_date < '{0}' ", pEndDate.Value.AddDays(1.0).ToString("yyyy/MM/dd")));
            }
            else if (pPaid.Value)
            {
                if (pStartDate.HasValue)
                    _Condition.Add(string.Format(" inv_paydate >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
                if (pEndDate.HasValue)
                    _Condition.Add(string.Format(" inv_paydate < '{0}' ", pEndDate.Value.AddDays(1.0).ToString("yyyy/MM/dd")));
                // Paid means the expense is linked to an invoice (id above 0). The left join
                // leaves inv_paydate null otherwise.
                _Condition.Add(" exp_inv_auto_id > 0 ");
            }
            else
            {
                if (pStartDate.HasValue)
                    _Condition.Add(string.Format(" exp_date >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
                if (pEndDate.HasValue)
                    _Condition.Add(string.Format(" exp_date < '{0}' ", pEndDate.Value.AddDays(1.0).ToString("yyyy/MM/dd")));
                // Unpaid means no linked invoice, i.e. exp_inv_auto_id of 0 or less.
                _Condition.Add(" exp_inv_auto_id <= 0 ");
            }
            // The flat and name conditions are always present, so the where clause is never empty.
            _SWhere = " where " + string.Join(" and ", _Condition.ToArray());
            string _SQL = string.Format("select top 1 exp_date\r\n                                from FlatExpense\r\n                                left join Invoice on Invoice._auto_id = FlatExpense.exp_inv_auto_id\r\n                                left join Account on Account._auto_id = FlatExpense.exp_acc_auto_id\r\n                                {0}\r\n                                order by exp_date desc\r\n                                ", _SWhere);
            // No matching row gives the null passed as the default.
            nullable = Common.DBController.ExecuteScalar<System.DateTime?>(_SQL, new System.DateTime?());
            return nullable;
        }

        /// <summary>
        /// Sums exp_amount with the same name and date rules as GetExpenseDateByName. Here pPaid is
        /// not nullable and defaults to paid, and an empty match gives 0.
        /// </summary>
        public static decimal GetExpenseByName(
          long pFlatAutoID,
          string pName,
          System.DateTime? pStartDate,
          System.DateTime? pEndDate,
          bool pPaid = true)
        {
            string _SWhere = "";
            List<string> _Condition = new List<string>();
            _Condition.Add(string.Format(" exp_flat_auto_id = {0} ", pFlatAutoID));
            _Condition.Add(string.Format(" (acc_name = '{0}' or acc_othername = '{0}') ", Common.ReplaceSqlQuote(pName)));
            decimal _Result;
            // Paid expenses are dated by their invoice's pay date, and unpaid ones by the expense
            // date.
            if (pPaid)
            {
                if (pStartDate.HasValue)
                    _Condition.Add(string.Format(" inv_paydate >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
                if (pEndDate.HasValue)
                    _Condition.Add(string.Format(" inv_paydate < '{0}' ", pEndDate.Value.AddDays(1.0).ToString("yyyy/MM/dd")));
                _Condition.Add(" exp_inv_auto_id > 0 ");
            }
            else
            {
                if (pStartDate.HasValue)
                    _Condition.Add(string.Format(" exp_date >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
                if (pEndDate.HasValue)
                    _Condition.Add(string.Format(" exp_date < '{0}' ", pEndDate.Value.AddDays(1.0).ToString("yyyy/MM/dd")));
                _Condition.Add(" exp_inv_auto_id <= 0 ");
            }
            _SWhere = " where " + string.Join(" and ", _Condition.ToArray());
            // isnull turns an empty sum into 0, so the scalar is never null here.
            string _SQL = string.Format("select isnull(sum(exp_amount),0) as total\r\n                                from FlatExpense\r\n                                left join Invoice on Invoice._auto_id = FlatExpense.exp_inv_auto_id\r\n                                left join Account on Account._auto_id = FlatExpense.exp_acc_auto_id\r\n                                {0}", _SWhere);
            _Result = Common.DBController.ExecuteScalar<decimal>(_SQL, Decimal.Zero);
            return _Result;
        }

        /// <summary>
        /// Sums a flat's payment amounts for one chart-of-account name, dated by the payment lot
        /// date with an inclusive end date.
        /// </summary>
        public static decimal GetPaymentByName(
          long pFlatAutoID,
          string pName,
          System.DateTime? pStartDate,
          System.DateTime? pEndDate)
        {
            string _SWhere = "";
            List<string> _Condition = new List<string>();
            _Condition.Add(string.Format(" flp_flat_auto_id = {0} ", pFlatAutoID));
            // The name matches either coa_name or coa_othername.
            _Condition.Add(string.Format(" (coa_name = '{0}' or coa_othername = '{0}') ", Common.ReplaceSqlQuote(pName)));
            if (pStartDate.HasValue)
                _Condition.Add(string.Format(" plot_date >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
            if (pEndDate.HasValue)
                _Condition.Add(string.Format(" plot_date < '{0}' ", pEndDate.Value.AddDays(1.0).ToString("yyyy/MM/dd")));
            _SWhere = " where " + string.Join(" and ", _Condition.ToArray());
            // The inner join drops payments without a lot, while the left join keeps payments
            // whose account row is missing; those then fail the name condition.
            string _SQL = string.Format("select isnull(sum(flp_amount),0) as total\r\n                                from FlatPayment\r\n                                inner join PaymentLot on PaymentLot._auto_id = FlatPayment.flp_pay_auto_id\r\n                                left join ChartOfAccount on ChartOfAccount._auto_id = FlatPayment.flp_coa_auto_id\r\n                                {0}", _SWhere);
            decimal _Result = Common.DBController.ExecuteScalar<decimal>(_SQL, Decimal.Zero);
            return _Result;
        }
        /// <summary>
        /// Parses "x,y" produced by PointFToString, with the current culture. Only null or empty
        /// text returns pDefault. Text without a comma throws IndexOutOfRangeException, and bad
        /// numbers throw FormatException.
        /// </summary>
        public static PointF PointFFromString(string pString, PointF pDefault)
        {
            PointF _Result = pDefault;
            if (!string.IsNullOrEmpty(pString))
            {
                // Extra comma-separated parts after the second are ignored.
                string[] _Split = pString.Split(",".ToArray());
                _Result.X = float.Parse(_Split[0]);
                _Result.Y = float.Parse(_Split[1]);
            }
            return _Result;
        }

        /// <summary>
        /// Writes X and Y with the current culture, separated by a comma, for PointFFromString to
        /// read back.
        /// </summary>
        public static string PointFToString(PointF pValue)
        {
            return string.Format("{0},{1}", pValue.X, pValue.Y);
        }

        public static SizeF SizeFFromString(string pString, SizeF pDefault)
        {
            SizeF _Result = pDefault;
            if (!string.IsNullOrEmpty(pString))
            {
                string[] _Split = pString.Split(",".ToArray());
                _Result.Width = float.Parse(_Split[0]);
                _Result.Height = float.Parse(_Split[1]);
            }
            return _Result;
        }

        public static string SizeFToString(SizeF pValue)
        {
            return string.Format("{0},{1}", pValue.Width, pValue.Height);
        }

        /// <summary>
        /// Loads default.jpg from the program folder, or returns null when it is missing or
        /// unreadable.
        /// </summary>
        public static Bitmap GetDefaultImage()
        {
            Bitmap _Result = (Bitmap)null;
            string _ImageFile = Common.GetAppPath("default.jpg");
            if (File.Exists(_ImageFile))
            {
                try
                {
                    // A Bitmap built from a file keeps that file locked until the bitmap is
                    // disposed.
                    _Result = new Bitmap(_ImageFile);
                }
                catch (Exception ex)
                {
                }
            }
            return _Result;
        }

        /// <summary>
        /// Deletes every saved width and the saved column order for one grid key by a LIKE match on
        /// colwidth_&lt;key&gt;_.
        /// </summary>
        public static bool ResetColumnWidth(this grid pGrid, string pSaveKey)
        {
            string _GridKey = pSaveKey;
            // Keys are cut to 10 characters, as in every save and load, so "CustomerListGrid" and
            // "CustomerLimit" share the stored key "CustomerLi".
            if (_GridKey.Length > 10)
                _GridKey = _GridKey.Substring(0, 10);
            // Underscores are escaped, so they match only themselves and not any character.
            string _SearchKey = string.Format("colwidth_{0}_%", _GridKey).Replace("_", "\\_");
            // The trailing % remains a wildcard, so every column entry of that grid, including the
            // _order entry, is removed.
            bool _Result = Common.DBController.ExecuteQuery(string.Format("delete from Settings where SET_Key like '{0}' escape '\\'", Common.ReplaceSqlQuote(_SearchKey)));
            return _Result;
        }

        /// <summary>
        /// Stores each column's width under colwidth_&lt;key&gt;_&lt;DataPropertyName&gt;.
        /// </summary>
        public static void SaveColumnWidth(this grid pGrid, string pSaveKey)
        {
            // Only system users save widths. Everyone loads them, so the layout stored by a system
            // user applies to all users.
            if (!Common.LoginUser.IsSystem)
                return;
            string _SaveKey = pSaveKey;
            string _GridKey;
            if (_SaveKey.Length > 10)
                _GridKey = pSaveKey.Substring(0, 10);
            else
            {
                _GridKey = pSaveKey;
            }
            // Each column costs a count plus an insert or update through SetSetting.
            foreach (DataGridViewColumn column in pGrid.GetDataGridView().Columns)
            {
                string _Key = string.Format("colwidth_{1}_{0}", column.DataPropertyName, _GridKey);
                Common.SetSetting(_Key, column.Width.ToString());
            }
        }

        /// <summary>
        /// Applies saved widths. Columns with no saved value, or a value of 0 or less, keep their
        /// current width.
        /// </summary>
        public static void LoadColumnWidth(this grid pGrid, string pSaveKey)
        {
            string _SaveKey = pSaveKey;
            string _GridKey;
            if (_SaveKey.Length > 10)
                _GridKey = pSaveKey.Substring(0, 10);
            else
            {
                _GridKey = pSaveKey;
            }
            // Layout is suspended so the column changes are applied together on resume.
            pGrid.GetDataGridView().SuspendLayout();
            foreach (DataGridViewColumn column in pGrid.GetDataGridView().Columns)
            {
                string _Key = string.Format("colwidth_{1}_{0}", column.DataPropertyName, _GridKey);
                // GetSetting<int> returns -1 for missing or non-numeric values, and the width
                // check below then leaves the column alone.
                int _Width = Common.GetSetting<int>(_Key, -1);
                if (_Width > 0)
                    column.Width = _Width;
            }
            pGrid.GetDataGridView().ResumeLayout();
        }

        /// <summary>
        /// Saves the width of every column, hidden ones included, under
        /// colwidth_&lt;key&gt;_&lt;FieldName&gt;. When pSaveColumnOrder is set, it also saves the
        /// visible order.
        /// </summary>
        public static void SaveColumnWidth(
          this GridView pGrid,
          string pSaveKey,
          bool pSaveColumnOrder = false)
        {
            // Only system users write; see the DataGridView overload.
            if (!Common.LoginUser.IsSystem)
                return;
            string _SaveKey = pSaveKey;
            string _GridKey;
            if (_SaveKey.Length > 10)
                _GridKey = pSaveKey.Substring(0, 10);
            else
            {
                _GridKey = pSaveKey;
            }
            List<string> _OrderList = new List<string>();
            // The keys use FieldName, so two columns bound to the same field overwrite one entry.
            foreach (GridColumn gridColumn in pGrid.Columns)
            {
                string _Key = string.Format("colwidth_{1}_{0}", gridColumn.FieldName, _GridKey);
                Common.SetSetting(_Key, gridColumn.Width.ToString());
            }
            // Widths are already saved at this point, even when no order is requested.
            if (!pSaveColumnOrder)
                return;
            // VisibleColumns is already in display order, so the list records the left-to-right
            // order.
            foreach (GridColumn gridColumn in pGrid.VisibleColumns)
            {
                if (gridColumn.Visible)
                    _OrderList.Add(gridColumn.FieldName);
            }
            // With no visible columns, the previous order entry is left unchanged rather than
            // cleared.
            if (_OrderList.Count <= 0)
                return;
            Common.SetSetting(string.Format("colwidth_{0}_order", _GridKey), string.Join(",", _OrderList));
        }

        /// <summary>
        /// Applies saved widths and, if requested, the saved order. Passing pDataView lets many
        /// grids share one pre-fetched set of colwidth_ rows instead of querying once per grid.
        /// </summary>
        public static void LoadColumnWidth(
          this GridView pGrid,
          string pSaveKey,
          DataView pDataView = null,
          bool pLoadColumnOrder = false)
        {
            string _SaveKey = pSaveKey;
            string _GridKey;
            if (_SaveKey.Length > 10)
                _GridKey = pSaveKey.Substring(0, 10);
            else
            {
                _GridKey = pSaveKey;
            }
            DataView _DataView;
            // A view passed in has its Sort changed to SET_Key below, which the caller will also
            // see.
            if (pDataView != null)
            {
                _DataView = pDataView;
            }
            else
            {
                // Fetches every saved width for all grids in one query.
                _DataView = new DataView(Common.DBController.Fill("select * from [Settings] where SET_Key like 'colwidth_%'"));
            }
            // Find below needs the view sorted on SET_Key alone.
            if (_DataView != null)
                _DataView.Sort = "SET_Key";
            pGrid.BeginUpdate();
            foreach (GridColumn gridColumn in pGrid.Columns)
            {
                string key = string.Format("colwidth_{1}_{0}", gridColumn.FieldName, _GridKey);
                int _Width = -1;
                // Find returns -1 when the key is absent; the width then stays -1 and the column
                // is unchanged.
                int index = _DataView.Find(key);
                if (index >= 0)
                {
                    if (!int.TryParse(_DataView[index]["SET_Value"].ToString(), out _Width))
                        _Width = -1;
                }
                if (_Width > 0)
                    gridColumn.Width = _Width;
            }
            // The order is read with a separate GetSetting query and not from _DataView.
            if (pLoadColumnOrder)
            {
                string _Order = Common.GetSetting(string.Format("colwidth_{0}_order", _GridKey), "");
                if (!string.IsNullOrEmpty(_Order))
                {
                    string[] _Split = _Order.Split(",".ToArray());
                    int _Index = 0;
                    // Fields are given VisibleIndex 0, 1, 2 and so on in stored order. Unknown
                    // fields are skipped without using up an index. Columns not in the list keep
                    // their own positions, so the two sets can interleave.
                    foreach (string _Field in _Split)
                    {
                        try
                        {
                            // Any exception while placing a column is ignored, and the loop goes
                            // on to the next field.
                            if (pGrid.Columns[_Field] != null)
                                pGrid.Columns[_Field].VisibleIndex = _Index++;
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
            pGrid.EndUpdate();
        }

        /// <summary>
        /// Returns pDefault when Compute gives null or DBNull, e.g. a Sum over no rows. Otherwise
        /// it casts directly, so T must be the exact type Compute returns: an int Sum read as
        /// decimal throws InvalidCastException.
        /// </summary>
        public static T Compute<T>(this DataTable pDataTable, string pExpress, string pFilter, T pDefault)
        {
            object _Value = pDataTable.Compute(pExpress, pFilter);
            if (_Value != null && _Value != DBNull.Value)
                return (T)_Value;
            else
                return pDefault;
        }

        /// <summary>
        /// Returns true when another customer already uses the code; pShowMessage also shows the
        /// error.
        /// </summary>
        public static bool CheckCustomerCodeDuplicate(
          string pCode,
          long pAutoID,
          bool pShowMessage)
        {
            return Common.CheckCodeDuplicate(pCode, pAutoID, pShowMessage, "Customer", "cus_code", "客戶編號已存在！");
        }

        public static bool CheckProductCodeDuplicate(
          string pCode,
          long pAutoID,
          bool pShowMessage)
        {
            return Common.CheckCodeDuplicate(pCode, pAutoID, pShowMessage, "Product", "pro_code", "貨品編號已存在！");
        }

        public static bool CheckCompanyCodeDuplicate(
          string pCode,
          long pAutoID,
          bool pShowMessage)
        {
            return Common.CheckCodeDuplicate(pCode, pAutoID, pShowMessage, "Company", "comp_code", "編號已存在！");
        }

        /// <summary>
        /// Returns true when the code is already used in pTable.pField by a row other than pAutoID.
        /// </summary>
        public static bool CheckCodeDuplicate(
          string pCode,
          long pAutoID,
          bool pShowMessage,
          string pTable,
          string pField,
          string pMessage)
        {
            bool _Result = false;
            string _SQL = "";
            // An id of -1 or less means a new record, so any match counts. Otherwise the record's
            // own row is excluded, so saving id 12 with a code held only by id 12 returns false.
            _SQL = pAutoID <= -1L ? string.Format("select _auto_id from " + pTable + " where " + pField + " = '{0}'", Common.ReplaceSqlQuote(pCode)) : string.Format("select _auto_id from " + pTable + " where " + pField + " = '{0}' and _auto_id != {1}", Common.ReplaceSqlQuote(pCode, pAutoID));
            if (Common.DBController.Fill(_SQL).Rows.Count > 0)
            {
                if (pShowMessage)
                    Common.ShowMessage(pMessage, Message.MessageType.Error);
                _Result = true;
            }
            return _Result;
        }

        /// <summary>
        /// Rounds every FlatExpense amount to a whole number, e.g. 12.4 becomes 12. Only rows whose
        /// amount would change are updated. Returns false on failure.
        /// </summary>
        public static bool UpdateExpenseAmount()
        {
            bool _Result = false;
            try
            {
                string query = "update FlatExpense set exp_amount = round(FlatExpense.exp_amount,0) \r\n                            where round(FlatExpense.exp_amount,0) <> FlatExpense.exp_amount";
                _Result = Common.DBController.ExecuteQuery(query);
            }
            catch (Exception ex)
            {
            }
            return _Result;
        }

        /// <summary>
        /// Combines the date part of pDate with the hour and minute of pTime. Seconds and
        /// milliseconds become zero, and the result's Kind is Unspecified.
        /// </summary>
        public static System.DateTime RoundTime(System.DateTime pDate, System.DateTime pTime)
        {
            return new System.DateTime(pDate.Year, pDate.Month, pDate.Day, pTime.Hour, pTime.Minute, 0);
        }

        /// <summary>
        /// Drops seconds and smaller units instead of rounding, so 10:15:59 becomes 10:15:00; the
        /// Kind is reset to Unspecified.
        /// </summary>
        public static DateTime RoundUp(this DateTime pDate)
        {
            return new DateTime(pDate.Year, pDate.Month, pDate.Day, pDate.Hour, pDate.Minute, 0);
        }
        /// <summary>
        /// Builds an expression rule with both colors. The Use flags make the appearance apply
        /// them, and the caller must still attach the rule to a grid format rule.
        /// </summary>
        public static FormatConditionRuleValue AddFormatRules(
      string pExpress,
      Color pForeColor,
      Color pBackColor)
        {
            FormatConditionRuleValue _FormatConditionRuleValue = new FormatConditionRuleValue();
            _FormatConditionRuleValue.Condition = FormatCondition.Expression;
            _FormatConditionRuleValue.Expression = pExpress;
            _FormatConditionRuleValue.Appearance.ForeColor = pForeColor;
            _FormatConditionRuleValue.Appearance.BackColor = pBackColor;
            _FormatConditionRuleValue.Appearance.Options.UseBackColor = true;
            _FormatConditionRuleValue.Appearance.Options.UseForeColor = true;
            return _FormatConditionRuleValue;
        }

        /// <summary>
        /// Sets the mapping type from each ShippingTran column's CLR type: long AutoID, DateTime Date,
        /// int TrueFalse, decimal Number with format n0. Other types and fields that aren't in the table are left
        /// unchanged.
        /// </summary>
        public static void UpdateMappingType()
        {
            DataTable _Mapping = Common.DBController.Fill("select * from ShippingMapping where map_table = 'ShippingTran' ");
            // "1=0" returns no rows but the full schema, so column types can be read without
            // loading data.
            DataTable _Table = Common.DBController.Fill("select * from ShippingTran where 1=0");
            foreach (DataRow row in _Mapping.Rows)
            {
                string _Field = row["map_field"].ToString();
                long _AutoID = Convert.ToInt64(row["_auto_id"]);
                // Mapping rows for fields missing from ShippingTran are skipped.
                if (_Table.Columns.Contains(_Field))
                {
                    string _SQL = "";
                    if (_Table.Columns[_Field].DataType == typeof(long))
                    {
                        _SQL = string.Format("update ShippingMapping set map_type = {1} where _auto_id = {0}", _AutoID, (int)MappingType.AutoID);
                    }
                    else if (_Table.Columns[_Field].DataType == typeof(DateTime))
                    {
                        _SQL = string.Format("update ShippingMapping set map_type = {1} where _auto_id = {0}", _AutoID, (int)MappingType.Date);
                    }
                    else if (_Table.Columns[_Field].DataType == typeof(int))
                    {
                        _SQL = string.Format("update ShippingMapping set map_type = {1} where _auto_id = {0}", _AutoID, (int)MappingType.TrueFalse);
                    }
                    else if (_Table.Columns[_Field].DataType == typeof(decimal))
                    {
                        // Only decimal columns also get the "n0" format. Columns of other types
                        // leave _SQL empty and are not updated.
                        _SQL = string.Format("update ShippingMapping set map_type = {1}, map_format = '{2}' where _auto_id = {0}", _AutoID, (int)MappingType.Number, "n0");
                    }
                    if (!string.IsNullOrEmpty(_SQL))
                    {
                        bool _Result = Common.DBController.ExecuteQuery(_SQL);
                    }
                }
            }
        }

        /// <summary>
        /// Colors are stored as signed ARGB integers, e.g. opaque red is -65536. A missing or
        /// invalid value gives pDefaultColor's ARGB.
        /// </summary>
        public static Color GetColor(string pKey, Color pDefaultColor)
        {
            Color _Result = pDefaultColor;
            // The returned color is built from ARGB, so it compares unequal to a named color such
            // as Color.Red even when the channels match.
            int _ColorValue = Common.GetSetting<int>(pKey, pDefaultColor.ToArgb());
            _Result = Color.FromArgb(_ColorValue);
            return _Result;
        }

        /// <summary>
        /// Every character of pSeparator is its own separator, and empty pieces are dropped.
        /// Example: "a, b;c" with ",;" and Trim gives a, b, c.
        /// </summary>
        public static List<string> StringSplit(
          string pText,
          string pSeparator,
          Func<string, string> pFormatAction)
        {
            string[] _Split = pText.Split(pSeparator.ToArray(), StringSplitOptions.RemoveEmptyEntries);
            List<string> _Result = new List<string>();
            // With no pFormatAction the result stays empty instead of holding the raw pieces.
            if (pFormatAction != null)
            {
                foreach (string _Item in _Split)
                    _Result.Add(pFormatAction(_Item));
            }
            return _Result;
        }

        /// <summary>
        /// Keeps one open form per key.
        /// </summary>
        public static Form ShowForm(string pKey, Form pForm)
        {
            // An existing form is restored if minimized and brought forward, and null tells the
            // caller not to show pForm.
            if (Common.OpenFormList.ContainsKey(pKey))
            {
                if (Common.OpenFormList[pKey].WindowState == FormWindowState.Minimized)
                    Common.OpenFormList[pKey].WindowState = FormWindowState.Normal;
                Common.OpenFormList[pKey].Focus();
                Common.OpenFormList[pKey].Activate();
                return null;
            }
            else
            {
                // A new form is registered, and the caller must show the returned form itself.
                Common.OpenFormList[pKey] = pForm;
                // Closing the form frees its key, so the next ShowForm with that key opens a new
                // instance.
                pForm.FormClosed += (sender, e) =>
                {
                    if (!Common.OpenFormList.ContainsKey(pKey))
                        return;
                    Common.OpenFormList.Remove(pKey);
                };
                return pForm;
            }
        }

        /// <summary>
        /// Exports a copy of the grid so that pBeforeExportAction can change columns and data
        /// without affecting the on-screen grid. Nothing happens unless the data source is a
        /// DataView.
        /// </summary>
        public static void ExportExcelClone(
          this GridView pGridView,
          Action<GridView, DataTable> pBeforeExportAction,
          DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            DataView dataSource = pGridView.GridControl.DataSource as DataView;
            if (dataSource != null)
            {
                // ToTable copies the rows visible through the view, with its filter and sort, into
                // an independent table.
                DataTable _Data = dataSource.ToTable();
                GridControl newGridControl = Common.GetNewGridControl(Common.GetFont(12f, FontStyle.Regular), false);
                GridView gridView = newGridControl.MainView as GridView;
                gridView.BeginUpdate();
                // Plain columns are added first, and then the saved layout of the source view is
                // applied over them.
                foreach (GridColumn gridColumn in pGridView.Columns)
                    gridView.AddNewColumn(gridColumn.Caption, gridColumn.FieldName, gridColumn.Width, HorzAlignment.Near);
                using (MemoryStream tempStream = new MemoryStream(1024))
                {
                    OptionsLayoutBase olb = new OptionsLayoutBase();
                    // The layout goes through a memory stream; Position is reset to 0 before the
                    // restore reads it.
                    pGridView.SaveLayoutToStream(tempStream, olb);
                    tempStream.Position = 0L;
                    gridView.RestoreLayoutFromStream(tempStream, olb);
                    tempStream.Close();
                }
                gridView.EndUpdate();
                newGridControl.DataSource = new DataView(_Data);
                // The callback runs after binding, so it can adjust the export grid and the copied
                // table together.
                pBeforeExportAction(gridView, _Data);
                using (Form _Form = new Form())
                {
                    try
                    {
                        _Form.StartPosition = FormStartPosition.CenterScreen;
                        // The grid sits on a minimized, taskbar-less form that is shown before
                        // export, so the control has a window while staying out of sight.
                        // Disposing the form also disposes the grid.
                        _Form.WindowState = FormWindowState.Minimized;
                        _Form.ShowInTaskbar = false;
                        _Form.Controls.Add(newGridControl);
                        _Form.Show();
                        gridView.ExportExcel(pType);
                    }
                    catch (Exception ex)
                    {
                        Common.ShowMessage("Fail to export! " + ex.Message, Message.MessageType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for an .xls path, deletes any existing file, exports, and offers to open the file.
        /// Cancelling the dialog exports nothing. Errors are reported in a message.
        /// </summary>
        public static void ExportExcel(this GridView pGridView, DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            XlsExportOptionsEx xlsExportOptionsEx = new XlsExportOptionsEx();
            xlsExportOptionsEx.ShowGridLines = true;
            xlsExportOptionsEx.TextExportMode = TextExportMode.Text;
            xlsExportOptionsEx.ExportType = pType;
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = "Excel File (*.xls)|*.xls";
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return;
                try
                {
                    // The existing file is removed before export, so the new output fully replaces
                    // it.
                    if (File.Exists(saveFileDialog.FileName))
                        File.Delete(saveFileDialog.FileName);
                    pGridView.ExportToXls(saveFileDialog.FileName, xlsExportOptionsEx);
                    if (Common.ShowMessage("檔案已儲存。是否開啟檔案？", Message.MessageType.Question) != DialogResult.OK)
                        return;
                    // Opens the file with the program associated with .xls.
                    Process.Start(saveFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    Common.ShowMessage("發生錯誤︰" + ex.Message, Message.MessageType.Error);
                }
            }
        }

        /// <summary>
        /// Prints through the shell "print" verb of the file's associated program. A missing file
        /// is ignored silently.
        /// </summary>
        public static void PrintFile(string pFile)
        {
            if (!File.Exists(pFile))
                return;
            new Process()
            {
                StartInfo = new ProcessStartInfo()
                {
                    CreateNoWindow = true,
                    Verb = "print",
                    FileName = pFile
                }
            }.Start();
        }

        /// <summary>
        /// An id of 0 or less gives an empty list, which the list overload ignores.
        /// </summary>
        public static void PrintTranFile(
          long pTranAutoID,
          string pFieldName,
          bool pDirectPrint = false,
          bool pShowMessage = true)
        {
            List<long> _List = new List<long>();
            // Only positive ids are added.
            if (pTranAutoID > 0L)
                _List.Add(pTranAutoID);
            Common.PrintTranFile(_List, pFieldName, pDirectPrint, pShowMessage);
        }

        /// <summary>
        /// For each transaction, opens or prints the file whose path is stored in column
        /// pFieldName, ordered by tran_code and after one confirmation for the whole batch.
        /// </summary>
        public static void PrintTranFile(
          List<long> pTranAutoIDList,
          string pFieldName,
          bool pDirectPrint = false,
          bool pShowMessage = true)
        {
            if (pTranAutoIDList.Count <= 0)
                return;
            DataTable _MappingTable = Common.DBController.Fill(string.Format("select * from ShippingMapping where map_field = '{0}'", Common.ReplaceSqlQuote(pFieldName)));
            if (_MappingTable.Rows.Count <= 0)
                return;
            string _Caption = _MappingTable.Rows[0]["map_caption"].ToString();
            // A non-empty map_caption2 replaces map_caption in the prompt.
            if (!string.IsNullOrEmpty(_MappingTable.Rows[0]["map_caption2"].ToString()))
                _Caption = _MappingTable.Rows[0]["map_caption2"].ToString();
            // The field name is placed in brackets, and rows with an empty path are left out.
            DataTable dataTable = Common.DBController.Fill(string.Format("select [{0}] as filename, tran_code \r\n                                                                                            from ShippingTran \r\n                                                                                            where _auto_id in ({1}) \r\n                                                                                            and [{0}] <> ''\r\n                                                                                            order by tran_code ", pFieldName, string.Join(",", pTranAutoIDList)));
            // Returns when no files are found, or when a prompt is shown and the user does not
            // confirm.
            if (dataTable.Rows.Count <= 0 || pShowMessage && Common.ShowMessage(string.Format("是否列印 {0} 檔案？", _Caption), Message.MessageType.Question) != DialogResult.OK)
                return;
            foreach (DataRow row in dataTable.Rows)
            {
                string _Filename = row["filename"].ToString();
                Common.OpenFile(_Filename, pDirectPrint);
            }
        }

        /// <summary>
        /// Downloads the file named by the stored path into the temp folder under the same name,
        /// then opens or prints it. The last folder name of the path becomes the download source.
        /// Example: ".../docs/x.pdf" downloads x.pdf from "docs" to a temp file x.pdf.
        /// </summary>
        public static void OpenFile(string pFilename, bool pDirectPrint = false)
        {
            FileInfo _FileInfo = new FileInfo(pFilename);
            List<string> _DirectoryList = Common.GetDirectoryList(_FileInfo.DirectoryName);
            if (_DirectoryList.Count <= 0)
                return;
            // Only the innermost folder name is passed on; the rest of the path is not used.
            string filename = _DirectoryList.Last<string>();
            // Files with the same name share one temp path.
            string _DownloadFile = Path.Combine(Path.GetTempPath(), _FileInfo.Name);
            if (!FileUpload.DownloadFile(filename, _FileInfo.Name, _DownloadFile))
                Common.ShowMessage("發生錯誤！沒法下載檔案。", Message.MessageType.Error);
            else if (pDirectPrint)
                Common.PrintFile(_DownloadFile);
            else
                FileManager.OpenFile(_DownloadFile);
        }

        /// <summary>
        /// Splits on both slash kinds and drops empty parts, e.g. "C:\a\\b/" gives "C:", "a", "b".
        /// </summary>
        public static List<string> GetDirectoryList(string pPath)
        {
            List<string> _Result = new List<string>();
            if (!string.IsNullOrEmpty(pPath))
            {
                string[] _Split = pPath.Split("\\/".ToArray(), StringSplitOptions.RemoveEmptyEntries);
                _Result.AddRange(_Split);
            }
            return _Result;
        }

        /// <summary>
        /// Captures the primary screen only, from its top-left corner, and passes the bitmap to the
        /// print report. The bitmap is not disposed here.
        /// </summary>
        public static void PrintScreen()
        {
            Bitmap bmp = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            using (Graphics _Graphics = Graphics.FromImage(bmp))
                _Graphics.CopyFromScreen(0, 0, 0, 0, bmp.Size);
            PrintImageReport.ShowReport(bmp, true);
        }

        /// <summary>
        /// Builds a new list from the arguments in order; with no arguments it is empty.
        /// </summary>
        public static List<T> GetList<T>(params T[] pList)
        {
            List<T> _Result = new List<T>();
            _Result.AddRange(pList);
            return _Result;
        }

        /// <summary>
        /// Not read or written by any member of this class.
        /// </summary>
        public static string HDKey = "";
        /// <summary>
        /// The trailing backslash lets registry group names be appended directly.
        /// </summary>
        public static string RegisterKey = "Software\\memdb\\memfeeaccount\\";
        public static int MaxUser = 2;
        public static bool IsRegistered = false;
        public static int PingSeconds = 300;
        /// <summary>
        /// Null until InitConnection succeeds. Members that query the database require it.
        /// </summary>
        public static DBController DBController = (DBController)null;
        /// <summary>
        /// Null until set elsewhere. IsAdmin, CheckUserKey and the column width savers dereference
        /// it.
        /// </summary>
        public static User LoginUser = (User)null;
        /// <summary>
        /// Keys granted to the current user, rebuilt by RefreshUserSecurity.
        /// </summary>
        public static List<string> LoginUserSecurity = new List<string>();
        /// <summary>
        /// Every key passed to CheckUserKey, with the key used as both key and value.
        /// </summary>
        public static Dictionary<string, string> CheckedKeyList = new Dictionary<string, string>();
        /// <summary>
        /// The base font; GetFont keeps its family and changes only size and style.
        /// </summary>
        public static System.Drawing.Font ControlFont = new System.Drawing.Font("Microsoft JhengHei UI", 12f, FontStyle.Regular);
        public static string PriceFormat = "n0";
        public static int PriceDecimal = 0;
        public static string NumberFormat = "f0";
        public static string DateFormat = "yyyy/MM/dd";
        public static System.Drawing.Color GridHighlight = System.Drawing.Color.FromArgb(234, 234, 234);
        public static int InvoiceMaxNo = 9999;
        public static int StatementMaxNo = 9999999;
        public static int PaymentMaxNo = 9999999;
        public static System.DateTime SystemLastDate = new System.DateTime(2199, 12, 31);
        public static System.DateTime SystemStartDate = new System.DateTime(1900, 1, 1);
        /// <summary>
        /// Forms opened through ShowForm, keyed by the caller's key. Entries are removed when their
        /// form closes.
        /// </summary>
        public static Dictionary<string, Form> OpenFormList = new Dictionary<string, Form>();
        /// <summary>
        /// Top-level permission groups, built by AddUserKeyInfo and NewUserKeyInfo.
        /// </summary>
        public static List<Common.UserKeyInfo> UserKeyCollection = new List<Common.UserKeyInfo>();
        /// <summary>
        /// Flat list of every registered key, used to reject duplicates across all groups.
        /// </summary>
        public static List<string> UserKeyList = new List<string>();

        /// <summary>
        /// One node of the two-level permission tree. A top-level node is a group, and its List
        /// holds the key entries.
        /// </summary>
        public class UserKeyInfo
        {
            public string Key = "";
            public string Caption = "";
            /// <summary>
            /// Filled for group nodes only; key entries added by AddUserKeyInfo keep an empty list.
            /// </summary>
            public List<Common.UserKeyInfo> List = new List<Common.UserKeyInfo>();
        }
    }
}
