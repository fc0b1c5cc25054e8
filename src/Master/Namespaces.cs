// Namespaces that Master/ShippingTranEdit.cs names only in a using line; each holds one placeholder type.

namespace rental.Setting
{
    /// <summary>
    /// Placeholder: nothing the program builds uses this namespace's types.
    /// </summary>
    internal static class SettingPlaceholder
    {
    }
}

namespace rental.Setting.Security
{
    /// <summary>
    /// Placeholder: nothing the program builds uses this namespace's types.
    /// </summary>
    internal static class SecurityPlaceholder
    {
    }
}

namespace rental.MasterStock
{
    /// <summary>
    /// Placeholder: nothing the program builds uses this namespace's types.
    /// </summary>
    internal static class MasterStockPlaceholder
    {
    }
}

namespace rental.General.Export
{
    /// <summary>
    /// Placeholder: nothing the program builds uses this namespace's types.
    /// </summary>
    internal static class ExportPlaceholder
    {
    }
}
