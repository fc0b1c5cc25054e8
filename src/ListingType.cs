/*
 * Names the kinds of lookup list, numbered 1 to 19, each with a Description string used as its
 * display text.
 */
using System.ComponentModel;

namespace rental
{
    public enum ListingType
    {
        /// <summary>
        /// Values start at 1, so a default zero matches no member.
        /// </summary>
        [Description("Area")]Area= 1,
        [Description("SalesType")]SalesType = 2,
        /// <summary>
        /// The member is spelled Deparment while its Description is Department; Enum.Parse needs
        /// the member spelling, and reading the attribute returns Department.
        /// </summary>
        [Description("Department")]Deparment = 3,
        [Description("PayMethod")]PayMethod = 4,
        [Description("Bank")]Bank = 5,
        [Description("CustomerType")]CustomerType = 6,
        [Description("ContractSource")]ContractSource = 7,
        [Description("LadingStatus")]LadingStatus = 8,
        [Description("LadingDocStatus")]LadingDocStatus = 9,
        [Description("HandOverMethod")]HandOverMethod = 10,
        [Description("UnitCount")]UnitCount = 11,
        [Description("UnitWeight")]UnitWeight = 12,
        [Description("ReleaseStock")]ReleaseStock = 13,
        [Description("LadingKGUnit")]LadingKGUnit = 14,
        [Description("TankSize")]TankSize = 15,
        [Description("Currency")]Currency = 16,
        [Description("CreditLimit")]CreditLimit = 17,
        [Description("CountryArea")]CountryArea = 18,
        [Description("ProductGroup")]ProductGroup =19

    }
}
