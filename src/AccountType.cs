/*
 * Lists account categories, each with Description display text; values start at 1, so a default
 * zero matches no member.
 */
using System.ComponentModel;

namespace rental
{
    public enum AccountType
    {
        [Description("Expense")]
        Expense = 1,
        [Description("Deposit")]
        Deposit = 2,
        [Description("Rental")]
        Rental = 3,
        [Description("Management")]
        Management = 4,
        [Description("Maintenance")]
        Maintenance = 5
    }
}
