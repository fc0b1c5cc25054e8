/*
 * Lists chart-of-accounts payment kinds, each carrying a Description attribute for display;
 * numbering starts at 0, so an unset or default value reads as Mortgage.
 */
using System.ComponentModel;

namespace rental
{
    public enum COAPaymentType
    {
        [Description("Mortgage")]
        Mortgage = 0,
        [Description("Mortgage - Interest")]
        MortgageInterest = 1,
        [Description("Land")]
        Land = 2,
        [Description("Rate")]
        Rate=3,
        [Description("Fee")]
        Fee = 4,
        [Description("insurance")]
        Insurance = 5,
        [Description("Water")]
        Water = 6,
        [Description("Electric")]
        Electric = 7,
        
    }
}
