/*
 * Lists the five account kinds of a chart of accounts with display text; values run from 1 to 5.
 */
using System.ComponentModel;

namespace rental
{
    public enum ChartOfAccountKind
    {
        [Description("Asset")]Asset = 1,
        [Description("Liability")] Liability = 2,
        [Description("Equity")] Equity = 3,
        [Description("Income")] Income = 4,
        [Description("Expense")] Expense = 5
    }
}
