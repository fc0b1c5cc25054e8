using System.ComponentModel;

namespace rental
{
    /// <summary>
    /// Unrent is 0, so an unset value reads as Unrent.
    /// </summary>
    public enum ExpiryType
    {
        [Description("Unrent")]
        Unrent = 0,
        [Description("Rent")]
        Rent =1,
        [Description("Expiry")]
        Expiry = 2  
    }
}
