/*
 * Identifies four invoice report kinds, numbered 1 to 4; zero is not a member.
 */
using System.Windows.Forms;
using rental.General;

namespace rental.Report
{
    public enum ReportType
    {
        InvoiceGL = 1,
        InvoiceTotalGrouping = 2,
        InvoiceBalanceDetails = 3,
        InvoiceOutstanding = 4
    }
}
