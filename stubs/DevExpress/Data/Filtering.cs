// Stand-in for DevExpress.Data.Filtering (DevExpress criteria language): criteria objects built by the grid's
// column filters or parsed from text ("not [f] is null", "[a] = 1 and Contains([b], 'x')"), their text form,
// and their translation into a DataView RowFilter / SQL where clause.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace DevExpress.Data.Filtering
{
    /// <summary>
    /// This stub's enum holds only the comparison members; the DevExpress enum also has arithmetic
    /// and bitwise members such as Plus, Minus, Multiply, Divide and BitwiseAnd.
    /// </summary>
    public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like }
    /// <summary>
    /// Holds three members, whereas the DevExpress enum also has BitwiseNot and Plus.
    /// </summary>
    public enum UnaryOperatorType { Not, IsNull, Minus }
    public enum GroupOperatorType { And, Or }
    /// <summary>
    /// Lists only five functions, whereas the DevExpress enum has many more, such as Iif, Len,
    /// Upper, Lower and Substring.
    /// </summary>
    public enum FunctionOperatorType { Contains, StartsWith, EndsWith, IsNullOrEmpty, ToStr }

    public abstract class CriteriaOperator
    {
        // The criteria in DevExpress text form.
        public abstract override string ToString();
        // The criteria as a DataView RowFilter expression.
        internal abstract string ToWhere();

        public static CriteriaOperator Parse(string pText, params object[] pParameters)
        {
            if (string.IsNullOrWhiteSpace(pText)) return null;
            return new CriteriaParser(pText, pParameters).ParseAll();
        }

        public static string ToString(CriteriaOperator pCriteria) { return ReferenceEquals(pCriteria, null) ? "" : pCriteria.ToString(); }

        public static CriteriaOperator And(params CriteriaOperator[] pOperands) { return GroupOperator.Combine(GroupOperatorType.And, pOperands); }
        public static CriteriaOperator Or(params CriteriaOperator[] pOperands) { return GroupOperator.Combine(GroupOperatorType.Or, pOperands); }

        internal static string Quote(object pValue)
        {
            if (pValue == null || pValue is DBNull) return "null";
            if (pValue is string) return "'" + ((string)pValue).Replace("'", "''") + "'";
            if (pValue is bool) return (bool)pValue ? "true" : "false";
            if (pValue is DateTime)
            {
                DateTime _Date = (DateTime)pValue;
                return "#" + _Date.ToString(_Date.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            }
            if (pValue is IFormattable) return ((IFormattable)pValue).ToString(null, CultureInfo.InvariantCulture);
            return "'" + pValue.ToString().Replace("'", "''") + "'";
        }

        internal static string QuoteWhere(object pValue)
        {
            if (pValue is DateTime) return "#" + ((DateTime)pValue).ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            return Quote(pValue);
        }

        internal static string EscapeLike(string pText)
        {
            StringBuilder _Builder = new StringBuilder();
            foreach (char _Char in pText)
            {
                if (_Char == '*' || _Char == '%' || _Char == '[' || _Char == ']') _Builder.Append('[').Append(_Char).Append(']');
                else if (_Char == '\'') _Builder.Append("''");
                else _Builder.Append(_Char);
            }
            return _Builder.ToString();
        }
    }

    public class OperandProperty : CriteriaOperator
    {
        public OperandProperty(string pName) { PropertyName = pName; }
        public string PropertyName { get; set; }
        public override string ToString() { return "[" + PropertyName + "]"; }
        internal override string ToWhere() { return "[" + PropertyName.Replace("]", "\\]") + "]"; }
    }

    public class OperandValue : CriteriaOperator
    {
        public OperandValue(object pValue) { Value = pValue; }
        public object Value { get; set; }
        public override string ToString() { return Quote(Value); }
        internal override string ToWhere() { return QuoteWhere(Value); }
    }

    public class BinaryOperator : CriteriaOperator
    {
        public BinaryOperator(CriteriaOperator pLeft, CriteriaOperator pRight, BinaryOperatorType pType) { LeftOperand = pLeft; RightOperand = pRight; OperatorType = pType; }
        public BinaryOperator(string pProperty, object pValue, BinaryOperatorType pType = BinaryOperatorType.Equal)
            : this(new OperandProperty(pProperty), new OperandValue(pValue), pType) { }
        public CriteriaOperator LeftOperand { get; set; }
        public CriteriaOperator RightOperand { get; set; }
        public BinaryOperatorType OperatorType { get; set; }
        static readonly string[] fSigns = { "=", "<>", ">", "<", "<=", ">=", "Like" };
        public override string ToString() { return LeftOperand + " " + fSigns[(int)OperatorType] + " " + RightOperand; }
        internal override string ToWhere()
        {
            OperandValue _Right = RightOperand as OperandValue;
            if (_Right != null && (_Right.Value == null || _Right.Value is DBNull))
                return OperatorType == BinaryOperatorType.NotEqual ? "(" + LeftOperand.ToWhere() + " IS NOT NULL)" : "(" + LeftOperand.ToWhere() + " IS NULL)";
            return "(" + LeftOperand.ToWhere() + " " + (OperatorType == BinaryOperatorType.Like ? "LIKE" : fSigns[(int)OperatorType]) + " " + RightOperand.ToWhere() + ")";
        }
    }

    public class UnaryOperator : CriteriaOperator
    {
        public UnaryOperator(UnaryOperatorType pType, CriteriaOperator pOperand) { OperatorType = pType; Operand = pOperand; }
        public UnaryOperator(UnaryOperatorType pType, string pProperty) : this(pType, new OperandProperty(pProperty)) { }
        public UnaryOperatorType OperatorType { get; set; }
        public CriteriaOperator Operand { get; set; }
        public override string ToString()
        {
            if (OperatorType == UnaryOperatorType.IsNull) return Operand + " Is Null";
            if (OperatorType == UnaryOperatorType.Minus) return "-" + Operand;
            return "Not (" + Operand + ")";
        }
        internal override string ToWhere()
        {
            if (OperatorType == UnaryOperatorType.IsNull) return "(" + Operand.ToWhere() + " IS NULL)";
            if (OperatorType == UnaryOperatorType.Minus) return "-" + Operand.ToWhere();
            return "(NOT " + Operand.ToWhere() + ")";
        }
    }

    public class GroupOperator : CriteriaOperator
    {
        public GroupOperator(GroupOperatorType pType, params CriteriaOperator[] pOperands)
        {
            OperatorType = pType;
            Operands = new List<CriteriaOperator>((pOperands ?? new CriteriaOperator[0]).Where(o => !ReferenceEquals(o, null)));
        }
        public GroupOperator(params CriteriaOperator[] pOperands) : this(GroupOperatorType.And, pOperands) { }
        public GroupOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; private set; }

        public static CriteriaOperator Combine(GroupOperatorType pType, params CriteriaOperator[] pOperands)
        {
            GroupOperator _Group = new GroupOperator(pType, pOperands);
            if (_Group.Operands.Count == 0) return null;
            return _Group.Operands.Count == 1 ? _Group.Operands[0] : _Group;
        }
        public static CriteriaOperator Combine(GroupOperatorType pType, IEnumerable<CriteriaOperator> pOperands) { return Combine(pType, pOperands.ToArray()); }

        public override string ToString()
        {
            return string.Join(OperatorType == GroupOperatorType.And ? " And " : " Or ", Operands.Select(o => "(" + o + ")"));
        }
        internal override string ToWhere()
        {
            if (Operands.Count == 0) return "";
            return "(" + string.Join(OperatorType == GroupOperatorType.And ? " AND " : " OR ", Operands.Select(o => o.ToWhere())) + ")";
        }
    }

    public class FunctionOperator : CriteriaOperator
    {
        public FunctionOperator(FunctionOperatorType pType, params CriteriaOperator[] pOperands) { OperatorType = pType; Operands = new List<CriteriaOperator>(pOperands); }
        public FunctionOperatorType OperatorType { get; set; }
        public List<CriteriaOperator> Operands { get; private set; }
        public override string ToString() { return OperatorType + "(" + string.Join(", ", Operands.Select(o => o.ToString())) + ")"; }
        internal override string ToWhere()
        {
            string _Field = Operands[0].ToWhere();
            if (OperatorType == FunctionOperatorType.ToStr) return "Convert(" + _Field + ", 'System.String')";
            if (OperatorType == FunctionOperatorType.IsNullOrEmpty) return "(" + _Field + " IS NULL OR Convert(" + _Field + ", 'System.String') = '')";
            OperandValue _Value = Operands.Count > 1 ? Operands[1] as OperandValue : null;
            string _Text = EscapeLike(Convert.ToString(_Value == null ? "" : _Value.Value, CultureInfo.InvariantCulture));
            string _Pattern = OperatorType == FunctionOperatorType.Contains ? "%" + _Text + "%" : OperatorType == FunctionOperatorType.StartsWith ? _Text + "%" : "%" + _Text;
            return "(Convert(" + _Field + ", 'System.String') LIKE '" + _Pattern + "')";
        }
    }

    public class BetweenOperator : CriteriaOperator
    {
        public BetweenOperator(CriteriaOperator pTest, CriteriaOperator pBegin, CriteriaOperator pEnd) { TestExpression = pTest; BeginExpression = pBegin; EndExpression = pEnd; }
        public BetweenOperator(string pProperty, object pBegin, object pEnd) : this(new OperandProperty(pProperty), new OperandValue(pBegin), new OperandValue(pEnd)) { }
        public CriteriaOperator TestExpression { get; set; }
        public CriteriaOperator BeginExpression { get; set; }
        public CriteriaOperator EndExpression { get; set; }
        public override string ToString() { return TestExpression + " Between(" + BeginExpression + ", " + EndExpression + ")"; }
        internal override string ToWhere() { return "(" + TestExpression.ToWhere() + " >= " + BeginExpression.ToWhere() + " AND " + TestExpression.ToWhere() + " <= " + EndExpression.ToWhere() + ")"; }
    }

    public class InOperator : CriteriaOperator
    {
        public InOperator(CriteriaOperator pLeft, IEnumerable<CriteriaOperator> pOperands) { LeftOperand = pLeft; Operands = new List<CriteriaOperator>(pOperands); }
        public InOperator(string pProperty, IEnumerable<object> pValues) : this(new OperandProperty(pProperty), pValues.Select(v => new OperandValue(v))) { }
        public CriteriaOperator LeftOperand { get; set; }
        public List<CriteriaOperator> Operands { get; private set; }
        public override string ToString() { return LeftOperand + " In (" + string.Join(", ", Operands.Select(o => o.ToString())) + ")"; }
        internal override string ToWhere()
        {
            List<string> _Values = Operands.Where(o => !(o is OperandValue) || ((OperandValue)o).Value != null).Select(o => o.ToWhere()).ToList();
            bool _HasNull = Operands.Any(o => o is OperandValue && ((OperandValue)o).Value == null);
            List<string> _Parts = new List<string>();
            if (_Values.Count > 0) _Parts.Add(LeftOperand.ToWhere() + " IN (" + string.Join(", ", _Values) + ")");
            if (_HasNull) _Parts.Add(LeftOperand.ToWhere() + " IS NULL");
            return _Parts.Count == 0 ? "(1 = 0)" : "(" + string.Join(" OR ", _Parts) + ")";
        }
    }

    public static class CriteriaToWhereClauseHelper
    {
        // The criteria as a DataSet/DataView filter expression ("" when there is none).
        public static string GetDataSetWhere(CriteriaOperator pCriteria)
        {
            return ReferenceEquals(pCriteria, null) ? "" : pCriteria.ToWhere();
        }
    }

    // Recursive-descent reader of the criteria text form.
    internal class CriteriaParser
    {
        readonly string fText; readonly object[] fParameters; int fPos; int fParameterIndex;
        public CriteriaParser(string pText, object[] pParameters) { fText = pText; fParameters = pParameters ?? new object[0]; }

        public CriteriaOperator ParseAll()
        {
            CriteriaOperator _Result = ParseOr();
            SkipSpace();
            if (fPos < fText.Length) throw new FormatException("Unexpected text in criteria at " + fPos + ": " + fText);
            return _Result;
        }

        void SkipSpace() { while (fPos < fText.Length && char.IsWhiteSpace(fText[fPos])) fPos++; }

        bool TryWord(string pWord)
        {
            SkipSpace();
            if (string.Compare(fText, fPos, pWord, 0, pWord.Length, StringComparison.OrdinalIgnoreCase) != 0) return false;
            int _End = fPos + pWord.Length;
            if (char.IsLetter(pWord[0]) && _End < fText.Length && (char.IsLetterOrDigit(fText[_End]) || fText[_End] == '_')) return false;
            fPos = _End; return true;
        }

        void Expect(string pWord) { if (!TryWord(pWord)) throw new FormatException("'" + pWord + "' expected in criteria: " + fText); }

        CriteriaOperator ParseOr()
        {
            List<CriteriaOperator> _List = new List<CriteriaOperator> { ParseAnd() };
            while (TryWord("or") || TryWord("||")) _List.Add(ParseAnd());
            return _List.Count == 1 ? _List[0] : new GroupOperator(GroupOperatorType.Or, _List.ToArray());
        }

        CriteriaOperator ParseAnd()
        {
            List<CriteriaOperator> _List = new List<CriteriaOperator> { ParseNot() };
            while (TryWord("and") || TryWord("&&")) _List.Add(ParseNot());
            return _List.Count == 1 ? _List[0] : new GroupOperator(GroupOperatorType.And, _List.ToArray());
        }

        CriteriaOperator ParseNot()
        {
            if (TryWord("not") || TryWord("!")) return new UnaryOperator(UnaryOperatorType.Not, ParseNot());
            return ParseCompare();
        }

        /// <summary>
        /// Only comparisons, Is Null, Between and In are read after the left operand. Arithmetic
        /// such as "[a] + 1 = 2" leaves "+ 1 = 2" unread, so ParseAll throws FormatException,
        /// unlike DevExpress, whose criteria language parses arithmetic operators.
        /// </summary>
        CriteriaOperator ParseCompare()
        {
            CriteriaOperator _Left = ParsePrimary();
            if (TryWord("is"))
            {
                bool _Not = TryWord("not");
                Expect("null");
                CriteriaOperator _IsNull = new UnaryOperator(UnaryOperatorType.IsNull, _Left);
                return _Not ? new UnaryOperator(UnaryOperatorType.Not, _IsNull) : _IsNull;
            }
            if (TryWord("between"))
            {
                Expect("("); CriteriaOperator _Begin = ParseOr(); Expect(","); CriteriaOperator _End = ParseOr(); Expect(")");
                return new BetweenOperator(_Left, _Begin, _End);
            }
            if (TryWord("in"))
            {
                Expect("(");
                List<CriteriaOperator> _Items = new List<CriteriaOperator> { ParseOr() };
                while (TryWord(",")) _Items.Add(ParseOr());
                Expect(")");
                return new InOperator(_Left, _Items);
            }
            string[] _Signs = { "<>", "!=", "<=", ">=", "==", "=", "<", ">", "like" };
            BinaryOperatorType[] _Types = { BinaryOperatorType.NotEqual, BinaryOperatorType.NotEqual, BinaryOperatorType.LessOrEqual, BinaryOperatorType.GreaterOrEqual,
                BinaryOperatorType.Equal, BinaryOperatorType.Equal, BinaryOperatorType.Less, BinaryOperatorType.Greater, BinaryOperatorType.Like };
            for (int i = 0; i < _Signs.Length; i++)
                if (TryWord(_Signs[i])) return new BinaryOperator(_Left, ParsePrimary(), _Types[i]);
            return _Left;
        }

        CriteriaOperator ParsePrimary()
        {
            SkipSpace();
            if (fPos >= fText.Length) throw new FormatException("Unexpected end of criteria: " + fText);
            char _Char = fText[fPos];
            if (_Char == '(') { fPos++; CriteriaOperator _Inner = ParseOr(); Expect(")"); return _Inner; }
            if (_Char == '[')
            {
                int _End = fText.IndexOf(']', fPos);
                string _Name = fText.Substring(fPos + 1, _End - fPos - 1);
                fPos = _End + 1;
                return new OperandProperty(_Name);
            }
            if (_Char == '\'')
            {
                StringBuilder _Builder = new StringBuilder();
                fPos++;
                while (fPos < fText.Length)
                {
                    if (fText[fPos] == '\'')
                    {
                        if (fPos + 1 < fText.Length && fText[fPos + 1] == '\'') { _Builder.Append('\''); fPos += 2; continue; }
                        fPos++; break;
                    }
                    _Builder.Append(fText[fPos++]);
                }
                return new OperandValue(_Builder.ToString());
            }
            if (_Char == '#')
            {
                int _End = fText.IndexOf('#', fPos + 1);
                string _Date = fText.Substring(fPos + 1, _End - fPos - 1);
                fPos = _End + 1;
                return new OperandValue(DateTime.Parse(_Date, CultureInfo.InvariantCulture));
            }
            if (_Char == '?') { fPos++; return new OperandValue(fParameterIndex < fParameters.Length ? fParameters[fParameterIndex++] : null); }
            if (_Char == '-' || char.IsDigit(_Char))
            {
                int _Start = fPos; fPos++;
                while (fPos < fText.Length && (char.IsDigit(fText[fPos]) || fText[fPos] == '.')) fPos++;
                string _Number = fText.Substring(_Start, fPos - _Start);
                if (fPos < fText.Length && "mMdDfFlL".IndexOf(fText[fPos]) >= 0) fPos++;
                if (_Number.Contains(".")) return new OperandValue(decimal.Parse(_Number, CultureInfo.InvariantCulture));
                long _Long = long.Parse(_Number, CultureInfo.InvariantCulture);
                return new OperandValue(_Long >= int.MinValue && _Long <= int.MaxValue ? (object)(int)_Long : _Long);
            }
            if (TryWord("null")) return new OperandValue(null);
            if (TryWord("true")) return new OperandValue(true);
            if (TryWord("false")) return new OperandValue(false);
            // Only the five FunctionOperatorType names are tried as functions. Any other call,
            // such as "Upper([a]) = 'X'", falls through to the bare-name read, which stops at "(".
            // ParseAll then throws FormatException on the leftover text, while DevExpress parses
            // such functions.
            foreach (FunctionOperatorType _Type in Enum.GetValues(typeof(FunctionOperatorType)))
            {
                int _Save = fPos;
                if (TryWord(_Type.ToString()))
                {
                    SkipSpace();
                    if (fPos < fText.Length && fText[fPos] == '(')
                    {
                        fPos++;
                        List<CriteriaOperator> _Args = new List<CriteriaOperator> { ParseOr() };
                        while (TryWord(",")) _Args.Add(ParseOr());
                        Expect(")");
                        return new FunctionOperator(_Type, _Args.ToArray());
                    }
                    fPos = _Save;
                }
            }
            // A bare name is a property.
            int _NameStart = fPos;
            while (fPos < fText.Length && (char.IsLetterOrDigit(fText[fPos]) || fText[fPos] == '_' || fText[fPos] == '.')) fPos++;
            if (fPos == _NameStart) throw new FormatException("Unexpected character '" + _Char + "' in criteria: " + fText);
            return new OperandProperty(fText.Substring(_NameStart, fPos - _NameStart));
        }
    }
}
