/*
 * Payment periods, Daily through Yearly, numbered 1 to 3, each with display text.
 */
using System.ComponentModel;

namespace rental
{
    public enum PaidType
    {
        [Description("Daily")]Daily =1,
        [Description("Monthly")]Monthly = 2,
        [Description("Yearly")]Yearly = 3
    }

}
