using System;
using Solrovan.Base;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    /// <summary>
    /// Condition on a long variable; edited by the integer editor.
    /// </summary>
    [Serializable()]
    public class LongCalcExpression : IntegerCalcExpression
    {
        public LongCalcExpression()
            : base(typeof(IntegerCalcExpressionUserControl))
        { }

        /// <summary>
        /// The value must be a boxed long exactly, as IntegerCalcExpression asks an int.
        /// </summary>
        public override bool GetResult(IVariablesContext source, out bool error)
        {
            object val = source.GetValue(ConditionExpression.VarName);
            if (val == null || val.GetType() != typeof(long))
            {
                error = true;
                return false;
            }
            return Compare(_operator, (long)val, ComparisonValue, out error);
        }

        /// <summary>
        /// The six operators of the integer editor over decimals; any other text is an error.
        /// </summary>
        internal static bool Compare(string oper, decimal source_value, decimal comparison_value, out bool error)
        {
            error = false;
            switch (oper)
            {
                case "=": return source_value == comparison_value;
                case "<>": return source_value != comparison_value;
                case ">": return source_value > comparison_value;
                case "<": return source_value < comparison_value;
                case ">=": return source_value >= comparison_value;
                case "<=": return source_value <= comparison_value;
            }
            error = true;
            return false;
        }

        /// <summary>
        /// NaN, infinities and values outside the decimal range cannot be compared: error.
        /// </summary>
        internal static bool CompareReal(string oper, double source_value, decimal comparison_value, out bool error)
        {
            if (double.IsNaN(source_value) || double.IsInfinity(source_value)
                || Math.Abs(source_value) >= (double)decimal.MaxValue)
            {
                error = true;
                return false;
            }
            return Compare(oper, (decimal)source_value, comparison_value, out error);
        }
    }

    /// <summary>
    /// Condition on a float variable; edited by the integer editor.
    /// </summary>
    [Serializable()]
    public class FloatCalcExpression : IntegerCalcExpression
    {
        public FloatCalcExpression()
            : base(typeof(IntegerCalcExpressionUserControl))
        { }

        public override bool GetResult(IVariablesContext source, out bool error)
        {
            object val = source.GetValue(ConditionExpression.VarName);
            if (val == null || val.GetType() != typeof(float))
            {
                error = true;
                return false;
            }
            return LongCalcExpression.CompareReal(_operator, (float)val, ComparisonValue, out error);
        }
    }

    /// <summary>
    /// Condition on a double variable; edited by the integer editor.
    /// </summary>
    [Serializable()]
    public class DoubleCalcExpression : IntegerCalcExpression
    {
        public DoubleCalcExpression()
            : base(typeof(IntegerCalcExpressionUserControl))
        { }

        public override bool GetResult(IVariablesContext source, out bool error)
        {
            object val = source.GetValue(ConditionExpression.VarName);
            if (val == null || val.GetType() != typeof(double))
            {
                error = true;
                return false;
            }
            return LongCalcExpression.CompareReal(_operator, (double)val, ComparisonValue, out error);
        }
    }
}
