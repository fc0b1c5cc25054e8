using System.ComponentModel;

namespace rental
{
    /// <summary>
    /// Unrent is 0, so an unset value reads as Unrent. The values are int constants because
    /// exy_type is compared with them as an int and formatted into a DataColumn expression
    /// (ExpiryEdit). eUser marks entries a user added; the others are system records.
    /// </summary>
    public static class ExpiryType
    {
        [Description("Unrent")]
        public const int Unrent = 0;
        [Description("Rent")]
        public const int Rent =1;
        [Description("Expiry")]
        public const int Expiry = 2;
        [Description("User")]
        public const int eUser = 3;
    }
}
