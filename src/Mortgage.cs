/*
 * Computes a level monthly loan repayment schedule and stores and queries its instalments in the
 * FlatPayment table. Calculate fills Amount, the fixed monthly payment, and CapitalAmount, the
 * principal part of each month. GenerateMortgageDataTable turns those values into unsaved rows,
 * while the other methods read or update rows already in the database. Rows are tied to the
 * mortgage account id read from settings, and flp_pay_auto_id separates outstanding instalments
 * (-1 or lower) from paid ones (above -1).
 */
using DevExpress.XtraReports.UI;
using memdb.controls;
using memdb.forms;
using memdb.report;
using SeasonWorkshop;
using SeasonWorkshop.Property;
using SeasonWorkshopCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace rental
{
    public class Mortgage
    {
        public double Amount { get; set; }
        /// <summary>
        /// Holds one principal amount per month, in payment order, and is rebuilt by each Calculate
        /// call.
        /// </summary>
        public List<double> CapitalAmount { get; set; }
        public long BankAutoID { get; set; }
        public long COAAutoID { get; set; }
        public long COAInterestAutoID { get; set; }
        public int Digit { get; set; }

        /// <summary>
        /// Selects which single FlatPayment row GetMortgageLastDate returns: Paid means
        /// flp_pay_auto_id above -1, Outstanding means -1 or lower, and Date ignores payment state.
        /// First and Last refer to date order.
        /// </summary>
        public enum MortgageDateType
        {
            FirstPaid,
            LastPaid,
            FirstOutstanding,
            LastOutstanding,
            FirstDate,
            LastDate
        }

        public Mortgage()
        {
            Digit = 2;
            BankAutoID = -1;
            COAAutoID = -1;
            COAInterestAutoID = -1;
            Amount = 0;
            CapitalAmount = new List<double>();
            LoadCOAAutoID();
        }

        public Mortgage(double pYearRate, double pPeriod, double pAmount, int pDigit)
        {
            Digit = pDigit;
            COAAutoID = -1;
            COAInterestAutoID = -1;
            Amount = 0;
            CapitalAmount = new List<double>();
            LoadCOAAutoID();
            // When pPeriod is zero or less, Calculate does nothing, leaving Amount at 0 and the
            // schedule empty.
            Calculate(pYearRate, pPeriod, pAmount);
        }

        public void LoadCOAAutoID()
        {
            // Both account ids fall back to -1 when the settings are absent, and every query below
            // filters on COAAutoID.
            COAAutoID = Common.GetSetting<long>("coa_mortgage", -1);
            COAInterestAutoID = Common.GetSetting<long>("coa_mortgage_int", -1);
        }

        public void Calculate(double pYearRate, double pPeriod, double pAmount)
        {
            if (pPeriod > 0)
            {
                // Pmt returns a negative figure for a positive loan, hence the sign flip. Example:
                // 6% a year, 12 periods and 12000 give a monthly rate of 0.005 and a payment of
                // 1032.80. The result is rounded to 2 places here whatever Digit is.
                Amount = Math.Round(Microsoft.VisualBasic.Financial.Pmt(pYearRate / 12, pPeriod, pAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod) * -1, 2);
                CapitalAmount = new List<double>();
                for (int i = 0; i < pPeriod; i++)
                {
                    // PPmt takes a 1-based period, so i + 1 is used. In the 12000 example, month 1
                    // principal is 1032.80 - 60.00 interest = 972.80, and later months rise as the
                    // interest shrinks.
                    double PrinciplePaid = Math.Round(Microsoft.VisualBasic.Financial.PPmt(pYearRate / 12, (i + 1), pPeriod, pAmount, 0, Microsoft.VisualBasic.DueDate.EndOfPeriod) * -1, 2);
                    CapitalAmount.Add(PrinciplePaid);
                }
            }
        }

        public DataTable GenerateMortgageDataTable(long pFlatAutoID, DateTime pStartDate)
        {
            // The always-false condition returns no rows but gives a table with the FlatPayment
            // columns, which NewRow needs.
            DataTable _DataTable = Common.DBController.Fill("select top 1 * from FlatPayment where 1=0");
            DateTime _Date = pStartDate;
            int _Count = 1;

            CapitalAmount.ForEach((double _Capital) =>
            {
                DataRow _Detail = _DataTable.NewRow();
                // Rows are built in memory only, with -1 marking a new id, an unpaid instalment
                // and no linked event.
                _Detail["_auto_id"] = -1;
                _Detail["flp_flat_auto_id"] = pFlatAutoID;
                _Detail["flp_coa_auto_id"] = COAAutoID;
                _Detail["flp_date"] = _Date;
                _Detail["flp_amount"] = Math.Round(_Capital, Digit);
                // Interest is derived as payment minus principal, so in the example month 1 is
                // 1032.80 - 972.80 = 60.00 and each row's amount plus interest equals its total.
                _Detail["flp_interest"] = Math.Round(Amount, Digit) - Math.Round(_Capital, Digit);
                _Detail["flp_total"] = Math.Round(Amount, Digit);
                _Detail["flp_pay_auto_id"] = -1;
                _Detail["flp_remark"] = "";
                _Detail["flp_eve_auto_id"] = -1;

                _DataTable.Rows.Add(_Detail);

                // Each date is offset from the start date rather than from the previous row, so
                // Jan 31 gives Feb 28 or 29 and then Mar 31, without drifting to the 28th.
                _Date = pStartDate.AddMonths(_Count++);
            });

            return _DataTable;
        }

        public int UpdateMortgage(DateTime pDate)
        {
            bool _Flag = false;
            int _CountPayment = 0;
            // Using "less than the next day" makes pDate inclusive for the whole day. Only the
            // account is filtered, so matching rows of every flat are counted.
            string _SQL = $@"select count(*) as total from [FlatPayment] 
                                    where flp_coa_auto_id = {COAAutoID}
                                    and flp_date < '{pDate.Date.AddDays(1).ToString("yyyy/MM/dd")}'
                                    and flp_pay_auto_id <= -1";
            DataTable _DataTable = Common.DBController.Fill(_SQL);

            if (_DataTable.Rows.Count > 0)
            {
                if (!_DataTable.Rows[0].IsNull("total"))
                {
                    _CountPayment = Convert.ToInt32(_DataTable.Rows[0]["total"]);

                    if (_CountPayment > 0)
                    {
                        // Setting the pay id to 0 moves these rows above -1, so the other queries
                        // treat them as paid.
                        _SQL = $@"update [FlatPayment] set flp_pay_auto_id = 0 
                                    where flp_coa_auto_id = {COAAutoID}
                                    and flp_date < '{pDate.Date.AddDays(1).ToString("yyyy/MM/dd")}'
                                    and flp_pay_auto_id <= -1";
                        _Flag = Common.DBController.ExecuteQuery(_SQL);
                    }
                }
            }

            // The return value is the count found before the update, or 0 when nothing was due. It
            // is not the result of the update.
            return _CountPayment;
        }

        /// <summary>
        /// Unlike the instance methods, this uses the account id passed in rather than COAAutoID.
        /// It writes a single row with an empty remark and -1 as the event id, and returns what
        /// Execute reports.
        /// </summary>
        public static bool InsertMortgage(long pFlatAutoID, long pCOAAutoID,long pBankAutoID, long pPayAutoID, DateTime pDate, decimal pAmount, decimal pRate, decimal pTotal)
        {
            bool _Flag = false;
            string _SQL = @"INSERT INTO [FlatPayment]
                           ([flp_flat_auto_id]
                           ,[flp_coa_auto_id]
                           ,[flp_date]
                           ,[flp_amount]
                           ,[flp_interest]
                           ,[flp_total]
                           ,[flp_pay_auto_id]
                           ,[flp_remark]
                           ,[flp_eve_auto_id]
                            ,[flp_bank_auto_id])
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
                            ,@10)";

            SeasonWorkshopCore.Database.CommandInfo _InsCommand = new SeasonWorkshopCore.Database.CommandInfo(_SQL, SeasonWorkshopCore.Database.CommandType.Text, true);
            _InsCommand.AddParameter("@1", System.Data.DbType.Int64, pFlatAutoID);
            _InsCommand.AddParameter("@2", System.Data.DbType.Int64, pCOAAutoID);
            _InsCommand.AddParameter("@3", System.Data.DbType.DateTime, pDate);
            _InsCommand.AddParameter("@4", System.Data.DbType.Decimal, pAmount);
            // pRate is stored in the flp_interest column.
            _InsCommand.AddParameter("@5", System.Data.DbType.Decimal, pRate);
            _InsCommand.AddParameter("@6", System.Data.DbType.Decimal, pTotal);
            _InsCommand.AddParameter("@7", System.Data.DbType.Int64, pPayAutoID);
            _InsCommand.AddParameter("@8", System.Data.DbType.String, "");
            _InsCommand.AddParameter("@9", System.Data.DbType.Int64, -1);
            _InsCommand.AddParameter("@10", System.Data.DbType.Int64, pBankAutoID);

            _Flag = Common.DBController.Execute(_InsCommand);

            return _Flag;
        }

    

        public DataRow GetMortgageLastDate(long pFlatAutoID, MortgageDateType pType)
        {
            DataRow _Ret = null;
            DateTime _Date = DateTime.MinValue;

            string _SQL = $@"select * from FlatPayment
                                            where flp_flat_auto_id = {pFlatAutoID}
                                            and flp_coa_auto_id = {COAAutoID}
                                            order by flp_date
                                            ";
            DataTable _DataTable = Common.DBController.Fill(_SQL);
            DataView _DataView = new DataView(_DataTable);

            switch(pType)
            {
                case MortgageDateType.FirstPaid:
                    // Sorting and filtering happen on the fetched view, and row 0 is then the
                    // earliest or latest match for the chosen type.
                    _DataView.Sort = "flp_date";
                    _DataView.RowFilter = "flp_pay_auto_id > -1";
                    break;
                case MortgageDateType.LastPaid:
                    _DataView.Sort = "flp_date desc";
                    _DataView.RowFilter = "flp_pay_auto_id > -1";
                    break;
                case MortgageDateType.FirstOutstanding:
                    _DataView.Sort = "flp_date";
                    _DataView.RowFilter = "flp_pay_auto_id <= -1";
                    break;
                case MortgageDateType.LastOutstanding:
                    _DataView.Sort = "flp_date desc";
                    _DataView.RowFilter = "flp_pay_auto_id <= -1";
                    break;
                case MortgageDateType.FirstDate:
                    _DataView.Sort = "flp_date";
                    _DataView.RowFilter = "";
                    break;
                case MortgageDateType.LastDate:
                    _DataView.Sort = "flp_date desc";
                    _DataView.RowFilter = "";
                    break;
            }

            // With no matching row, null is returned. The date read here is not returned.
            if(_DataView.Count>0)
            {
                _Date = Convert.ToDateTime(_DataView[0]["flp_date"]);
                _Ret = _DataView[0].Row;
            }


            return _Ret;
        }

        public DataTable GetMortgageSummary(long pFlatAutoID, DateTime? pStartDate = null, DateTime? pEndDate = null)
        {
            // Account ids are reloaded from settings, so changes made since construction take
            // effect.
            LoadCOAAutoID();
            string _DateFilter = "";

            if (pStartDate != null)
            {
                _DateFilter += $@" and flp_date >= '{pStartDate.Value.ToString("yyyy/MM/dd")}' ";
            }
            if (pEndDate != null)
            {
                // The end date is inclusive by comparing against the following day, and either
                // bound may be omitted.
                _DateFilter += $@" and flp_date < '{pEndDate.Value.AddDays(1).ToString("yyyy/MM/dd")}' ";
            }
            // isnull keeps the sums at 0 when no rows match, so each query always gives one row.
            // sumtype 0 covers outstanding instalments and sumtype 1 covers paid ones.
            string _SQL = $@"select 0 as sumtype, count(*) as totalcount
                                        , isnull(sum(flp_total),0) as total
                                        , isnull(sum(flp_amount),0) as totalamount
                                        , isnull(sum(flp_interest),0) as totalinterest
                                        from FlatPayment 
                                        where flp_flat_auto_id = {pFlatAutoID}
                                        and flp_coa_auto_id = {COAAutoID}
                                        and flp_pay_auto_id <= -1
                                        " + _DateFilter;

            DataTable _DataTable = Common.DBController.Fill(_SQL);

            _SQL = $@"select 1 as sumtype, count(*) as totalcount
                                        , isnull(sum(flp_total),0) as total
                                        , isnull(sum(flp_amount),0) as totalamount
                                        , isnull(sum(flp_interest),0) as totalinterest
                                        from FlatPayment 
                                        where flp_flat_auto_id = {pFlatAutoID}
                                        and flp_coa_auto_id = {COAAutoID}
                                        and flp_pay_auto_id > -1
                                        " + _DateFilter;
            DataTable _Last = Common.DBController.Fill(_SQL);

            // The paid summary row is merged into the outstanding table, so the result normally
            // holds two rows distinguished by sumtype.
            _DataTable.Merge(_Last);

            return _DataTable;
        }
    }
}
