/*
 * Kinds of notice document with display text; General is 0, so an unset value reads as General.
 */
using System.ComponentModel;

namespace rental
{
    public enum NoticeDocumentType
    {
        [Description("General")]General = 0,
        [Description("Invoice")]Invoice = 1,
        [Description("Advance")]Advance = 2,
    }
}
