// Namespaces that files of the program name only in a using line; each holds one placeholder type.

namespace rental.AutoCode
{
    /// <summary>
    /// Placeholder: nothing the program builds uses this namespace's types.
    /// </summary>
    internal static class AutoCodePlaceholder
    {
    }
}

namespace rental.Report.CollectionReport
{
    /// <summary>
    /// Placeholder: nothing the program builds uses this namespace's types.
    /// </summary>
    internal static class CollectionReportPlaceholder
    {
    }
}
