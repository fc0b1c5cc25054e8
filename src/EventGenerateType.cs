/*
 * Lists repeat intervals with display text; None is 0, so a default value reads as None, and
 * Weekly is 4, after Yearly.
 */
using System.ComponentModel;

namespace rental
{
    public enum EventGenerateType
    {
        [Description("None")]
        None = 0,
        
        [Description("Daily")]
        Daily = 1,

        [Description("Monthly")]
        Monthly = 2,

        [Description("Yearly")]
        Yearly = 3,

        [Description("Weekly")]
        Weekly = 4
    }
}
