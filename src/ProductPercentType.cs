/*
 * Three amount bases, each with a Description string; TotalAmount is 0, so it is the default
 * value.
 */
using System.ComponentModel;

namespace rental
{
    public enum ProductPercentType
    {
        [Description("TotalAmount")]TotalAmount = 0,
        [Description("AllMonthAmount")]AllMonthAmount = 1,
        [Description("OneMonthAmount")]OneMonthAmount = 2
    }

}
