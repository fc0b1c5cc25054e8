// Stand-in for DevExpress.Data (DevExpress data layer): summary/sort enums and the pivot-grid namespace.
namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
}

namespace DevExpress.Data.PivotGrid
{
    public enum PivotSummaryType { Count, Sum, Min, Max, Average, StdDev, StdDevp, Var, Varp, Custom }
}
