/*
 * Lists company categories with Description labels for display, numbered 0 to 7, so a default
 * value reads as Shipping.
 */
using System.ComponentModel;

namespace rental
{
    public enum CompanyType
    {
        /// <summary>
        /// All is -1, outside the 0 to 7 range of the other categories, and has no Description
        /// attribute.
        /// </summary>
        All = -1,
        [Description("Shipping")]
        Shipping = 0,
        [Description("Cargo")]
        Cargo = 1,
        [Description("Import")]
        Import = 2,
        [Description("Export")]
        Export = 3,
        [Description("Agent")]
        Agent = 4,
        [Description("Customer")]
        Customer = 5,
        [Description("Supplier")]
        Supplier = 6,
        [Description("Others")]
        Others = 7
    }
}
