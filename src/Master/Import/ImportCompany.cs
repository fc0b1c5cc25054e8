/*
 * Replaces all companies of one type with the rows of a sheet, driven by ImportBase.LoadExcel.
 * ImportStart deletes every Company row of Type and calls SetCompanyCode(1, Type) before the first
 * row. Each data row then reaches ImportRow, which finds its columns through header aliases, fills
 * in missing names and codes, and inserts one Company row. Rows that cannot be inserted are
 * reported through RaiseError, and the import goes on. Type must be set before LoadExcel, because
 * the delete and every insert use it.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace rental.Master.Import
{
    /// <summary>
    /// Replaces the companies of one CompanyType with the rows of a sheet: ImportStart removes that
    /// type's companies and restarts its code counter, then ImportRow inserts one company per row.
    /// Columns are found by their header text (e.g. 編號, 中文名稱, 英文名稱, 聯絡人, 電話, 電話2,
    /// 傳真, 電郵, 地址, 地址2, 商業登記, 備註); without a name header the first column is the name.
    /// An empty 編號 takes the next code of the type.
    /// </summary>
    public class ImportCompany : ImportBase
    {
        public CompanyType Type { get; set; } = CompanyType.Customer;

        // Column -> the header texts that may hold it, first match wins.
        private static readonly Dictionary<string, string[]> _HeaderList = new Dictionary<string, string[]>()
        {
            { "comp_code", new string[] { "編號", "公司編號", "代號", "客戶編號" } },
            { "comp_name", new string[] { "中文名稱", "名稱", "公司名稱", "中文", "客戶名稱", "公司" } },
            { "comp_othername", new string[] { "英文名稱", "英文", "英文公司名稱" } },
            { "comp_main_contact", new string[] { "聯絡人", "聯絡人姓名", "負責人" } },
            { "comp_tel", new string[] { "電話", "電話1", "電話 1" } },
            { "comp_tel2", new string[] { "電話2", "電話 2" } },
            { "comp_fax", new string[] { "傳真" } },
            { "comp_email", new string[] { "電郵", "EMAIL", "Email", "E-mail" } },
            { "comp_address", new string[] { "地址", "地址1", "地址 1", "通訊地址", "通訊地址1", "通訊地址 1" } },
            { "comp_address2", new string[] { "地址2", "地址 2", "通訊地址2", "通訊地址 2" } },
            { "comp_register", new string[] { "商業登記", "商業登記號碼" } },
            { "comp_remark", new string[] { "備註", "網址", "船公司網址" } },
        };

        public override void ImportStart()
        {
            // The delete runs before any row is read, so the type is emptied even when every row
            // later fails.
            CommandInfoExecute("delete from [Company] where comp_type = @1", (int)Type);
            Common.SetCompanyCode(1, Type);
        }

        public override void ImportFinish() { }

        private static bool CommandInfoExecute(string pSql, int pType)
        {
            var _Info = new SeasonWorkshopCore.Database.CommandInfo(pSql, SeasonWorkshopCore.Database.CommandType.Text, false);
            _Info.AddParameter("@1", DbType.Int32, pType);
            return Common.DBController.Execute(_Info);
        }

        /// <summary>
        /// The cell text of the field's column in this row, "" when the sheet has no such column.
        /// </summary>
        private string GetText(ImportArgs pArgs, string pField)
        {
            // The aliases are tried in their listed order. For example, a sheet with both 名稱 and
            // 公司 takes the name from 名稱. Headers were normalized by ImportBase, so an alias
            // matches only in that form, and pField must be a key of _HeaderList.
            foreach (string _Header in _HeaderList[pField])
            {
                if (FirstColumnList.ContainsKey(_Header))
                {
                    return pArgs.Row[FirstColumnList[_Header]].DisplayText.Trim();
                }
            }
            // This fallback applies to the name only. If no alias matched and column 0 has a
            // header that is no alias of any field, column 0 is used as the name. A first header
            // 客戶 is used this way; a first header 電話 is not, and an empty first header is never in
            // FirstColumnIndexList.
            if (pField == "comp_name" && FirstColumnIndexList.ContainsKey(0) && !IsKnownHeader(FirstColumnIndexList[0]))
            {
                return pArgs.Row[0].DisplayText.Trim();
            }
            return "";
        }

        /// <summary>
        /// Exact match against every alias list, the same test GetText uses for the column-0
        /// fallback.
        /// </summary>
        private static bool IsKnownHeader(string pHeader)
        {
            foreach (string[] _Headers in _HeaderList.Values)
            {
                if (Array.IndexOf(_Headers, pHeader) >= 0) return true;
            }
            return false;
        }

        /// <summary>
        /// Both names are read first because each one fills in for the other; the code and the
        /// other fields follow.
        /// </summary>
        public override void ImportRow(ImportArgs pArgs)
        {
            string _Name = GetText(pArgs, "comp_name");
            string _OtherName = GetText(pArgs, "comp_othername");
            // A row with neither name is reported and skipped, with no insert.
            if (string.IsNullOrEmpty(_Name) && string.IsNullOrEmpty(_OtherName))
            {
                RaiseError(new ImportErrorArgs() { Error = "No company name", Args = pArgs });
                return;
            }
            // A company known by one name only shows that name in both places, as the shipment
            // import does.
            if (string.IsNullOrEmpty(_Name)) _Name = _OtherName;
            if (string.IsNullOrEmpty(_OtherName)) _OtherName = _Name;
            string _Code = GetText(pArgs, "comp_code");
            // An empty code takes one from GetCompanyCode for this type, after the reset done in
            // ImportStart.
            if (string.IsNullOrEmpty(_Code)) _Code = Common.GetCompanyCode(Type, false, false);

            string _CommandText = @"INSERT INTO [Company]
                               ([comp_code]
                               ,[comp_name]
                               ,[comp_othername]
                               ,[comp_main_contact]
                               ,[comp_tel]
                               ,[comp_email]
                               ,[comp_address]
                               ,[comp_remark]
                               ,[comp_register]
                               ,[comp_fax]
                               ,[comp_tel2]
                               ,[comp_others]
                               ,[comp_contact_name]
                               ,[comp_contact_tel]
                               ,[comp_datetime]
                               ,[comp_type]
                               ,[comp_creditlimit_auto_id]
                               ,[comp_address2])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6
                               ,@7
                               ,@8
                               ,@9
                               ,@10
                               ,@11
                               ,@12
                               ,@13
                               ,@14
                               ,@15
                               ,@16
                               ,@17
                               ,@18)";
            var _Info = new SeasonWorkshopCore.Database.CommandInfo(_CommandText, SeasonWorkshopCore.Database.CommandType.Insert, true);
            _Info.AddParameter("@1", DbType.String, _Code);
            _Info.AddParameter("@2", DbType.String, _Name);
            _Info.AddParameter("@3", DbType.String, _OtherName);
            _Info.AddParameter("@4", DbType.String, GetText(pArgs, "comp_main_contact"));
            _Info.AddParameter("@5", DbType.String, GetText(pArgs, "comp_tel"));
            _Info.AddParameter("@6", DbType.String, GetText(pArgs, "comp_email"));
            _Info.AddParameter("@7", DbType.String, GetText(pArgs, "comp_address"));
            _Info.AddParameter("@8", DbType.String, GetText(pArgs, "comp_remark"));
            _Info.AddParameter("@9", DbType.String, GetText(pArgs, "comp_register"));
            _Info.AddParameter("@10", DbType.String, GetText(pArgs, "comp_fax"));
            _Info.AddParameter("@11", DbType.String, GetText(pArgs, "comp_tel2"));
            // comp_others, comp_contact_name and comp_contact_tel get empty strings, comp_datetime
            // gets the database date, comp_type gets the import type, and comp_creditlimit_auto_id
            // gets -1.
            _Info.AddParameter("@12", DbType.String, "");
            _Info.AddParameter("@13", DbType.String, "");
            _Info.AddParameter("@14", DbType.String, "");
            _Info.AddParameter("@15", DbType.DateTime, Common.DBController.GetSystemDateTime().Date);
            _Info.AddParameter("@16", DbType.Int32, (int)Type);
            _Info.AddParameter("@17", DbType.Int64, -1);
            _Info.AddParameter("@18", DbType.String, GetText(pArgs, "comp_address2"));
            // A failed insert becomes an error event with the command's message. Because nothing
            // is thrown, LoadExcel goes on with the next row.
            if (!Common.DBController.Execute(_Info))
            {
                RaiseError(new ImportErrorArgs() { Error = string.Format("Error: {0}", _Info.ErrorMessage), Args = pArgs });
            }
        }
    }
}
