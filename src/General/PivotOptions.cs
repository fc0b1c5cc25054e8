namespace rental
{
    /// <summary>
    /// One computed column of Common.MakePivotColumn: DataTable.Compute(ComputeExpression,
    /// ComputeFilter) over the source rows of each group, stored under FieldName.
    /// </summary>
    public class PivotOptions
    {
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public string ComputeFilter { get; set; }
        public string ComputeExpression { get; set; }
    }
}
