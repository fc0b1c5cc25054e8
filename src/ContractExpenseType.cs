/*
 * Separates rent from deposit amounts on a contract; values start at 1.
 */
using System.ComponentModel;

namespace rental
{
    public enum ContractExpenseType
    {
        [Description("Rent")]
        Rent = 1,
        [Description("Deposit")]
        Deposit = 2
    }
}
