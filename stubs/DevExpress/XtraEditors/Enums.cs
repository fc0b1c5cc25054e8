// Stand-in for DevExpress.XtraEditors (DevExpress WinForms editors): enums, grid format rules and
// the date filter element of the grid's filter popup.
using System;
using System.Collections.Generic;
using System.Data;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum PopupFilterMode { Default, StartsWith, Contains }
    public enum ImageLocation { Default, TopLeft, TopCenter, TopRight, MiddleLeft, MiddleCenter, MiddleRight, BottomLeft, BottomCenter, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }
    public enum SplitFixedPanel { Panel1, Panel2, None }
    public enum FormatCondition { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    // One entry of the date filter popup: a caption and the criteria it applies.
    public class FilterDateElement
    {
        public FilterDateElement(string pCaption, string pTooltip, DevExpress.Data.Filtering.CriteriaOperator pCriteria)
        {
            Caption = pCaption; Tooltip = pTooltip; Criteria = pCriteria;
        }
        public string Caption { get; set; }
        public string Tooltip { get; set; }
        public DevExpress.Data.Filtering.CriteriaOperator Criteria { get; set; }
        public bool Checked { get; set; }
        public override string ToString() { return Caption; }
    }

    public abstract class FormatConditionRuleBase
    {
        // Whether a row (and the value of the cell the rule is checked for) meets the rule.
        public abstract bool IsFit(DataRow pRow, object pCellValue);

        // Evaluates a criteria expression ("[field]=1") against a row with the DataColumn expression
        // engine; the matches of a table are cached until the table changes.
        private static readonly Dictionary<string, Tuple<DataTable, HashSet<DataRow>>> fCache = new Dictionary<string, Tuple<DataTable, HashSet<DataRow>>>();
        protected static bool EvaluateExpression(string pExpression, DataRow pRow)
        {
            if (string.IsNullOrWhiteSpace(pExpression) || pRow == null || pRow.RowState == DataRowState.Deleted || pRow.RowState == DataRowState.Detached) return false;
            DataTable _Table = pRow.Table;
            string _Key = pExpression + "\u0001" + _Table.GetHashCode();
            Tuple<DataTable, HashSet<DataRow>> _Entry;
            if (!fCache.TryGetValue(_Key, out _Entry) || _Entry.Item1 != _Table)
            {
                HashSet<DataRow> _Rows = new HashSet<DataRow>();
                // An expression in DevExpress criteria syntax that DataTable.Select cannot parse,
                // such as one calling IsNullOrEmpty([Name]), makes the rule match no row in this
                // stub, while DevExpress evaluates its own criteria language.
                try { foreach (DataRow _Row in _Table.Select(pExpression)) _Rows.Add(_Row); }
                catch (Exception) { }
                _Entry = Tuple.Create(_Table, _Rows);
                fCache[_Key] = _Entry;
                DataRowChangeEventHandler _Clear = null;
                _Clear = (s, e) => { fCache.Remove(_Key); _Table.RowChanged -= _Clear; _Table.RowDeleted -= _Clear; };
                _Table.RowChanged += _Clear;
                _Table.RowDeleted += _Clear;
            }
            return _Entry.Item2.Contains(pRow);
        }
    }

    public abstract class FormatConditionRuleAppearanceBase : FormatConditionRuleBase
    {
        protected FormatConditionRuleAppearanceBase() { Appearance = new AppearanceObject(); }
        public AppearanceObject Appearance { get; private set; }
    }

    public class FormatConditionRuleExpression : FormatConditionRuleAppearanceBase
    {
        public string Expression { get; set; }
        public override bool IsFit(DataRow pRow, object pCellValue) { return EvaluateExpression(Expression, pRow); }
    }

    public class FormatConditionRuleValue : FormatConditionRuleAppearanceBase
    {
        public FormatCondition Condition { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public string Expression { get; set; }

        public override bool IsFit(DataRow pRow, object pCellValue)
        {
            if (Condition == FormatCondition.Expression) return EvaluateExpression(Expression, pRow);
            if (Condition == FormatCondition.None) return false;
            int _Compare1 = Compare(pCellValue, Value1);
            switch (Condition)
            {
                case FormatCondition.Equal: return _Compare1 == 0;
                case FormatCondition.NotEqual: return _Compare1 != 0;
                case FormatCondition.Less: return _Compare1 < 0;
                case FormatCondition.Greater: return _Compare1 > 0;
                case FormatCondition.LessOrEqual: return _Compare1 <= 0;
                case FormatCondition.GreaterOrEqual: return _Compare1 >= 0;
                case FormatCondition.Between: return _Compare1 >= 0 && Compare(pCellValue, Value2) <= 0;
                case FormatCondition.NotBetween: return _Compare1 < 0 || Compare(pCellValue, Value2) > 0;
            }
            return false;
        }

        private static int Compare(object pA, object pB)
        {
            if (pA == null || pA is DBNull) return (pB == null || pB is DBNull) ? 0 : -1;
            if (pB == null || pB is DBNull) return 1;
            try
            {
                if (pA is DateTime || pB is DateTime) return Convert.ToDateTime(pA).CompareTo(Convert.ToDateTime(pB));
                if (!(pA is string) && !(pB is string)) return Convert.ToDecimal(pA).CompareTo(Convert.ToDecimal(pB));
            }
            catch (Exception) { }
            return string.Compare(Convert.ToString(pA), Convert.ToString(pB), StringComparison.CurrentCulture);
        }
    }
}
