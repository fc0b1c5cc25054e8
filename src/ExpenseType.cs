/*
 * Splits expenses into Normal and Maintenance, numbered from 1, with display text.
 */
using System.ComponentModel;

namespace rental
{
    public enum ExpenseType
    {
        [Description("Normal")]
        Normal = 1,
        [Description("Maintenance")]
        Maintenance = 2
    }
}
