/*
 * Evaluates a condition by reading a named variable from an IVariablesContext and comparing it, as
 * an int, against a decimal ComparisonValue with a textual operator, passing a user control type
 * to the CalcExpression base on construction.
 */
using System;
using System.Xml.Serialization;
using System.Windows.Forms;

using Solrovan.Base;
using System.Drawing.Design;
using Solrovan.Variables;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    /// <summary>
    /// XmlInclude lets XmlSerializer recognise these three types where an IntegerCalcExpression is
    /// declared.
    /// </summary>
    [XmlInclude(typeof(DoubleCalcExpression))]
    [XmlInclude(typeof(FloatCalcExpression))]
    [XmlInclude(typeof(LongCalcExpression))]
    [Serializable()]
    public class IntegerCalcExpression : CalcExpression
    {
        public IntegerCalcExpression()
            : base(typeof(IntegerCalcExpressionUserControl))
        { }
        
        /// <summary>
        /// Lets a caller pass a user control type other than IntegerCalcExpressionUserControl to
        /// the base.
        /// </summary>
        public IntegerCalcExpression(Type usercontrol_type)
            : base(usercontrol_type)
        { }

        decimal comparisonValue;

        
        public decimal ComparisonValue
        {
            get { return comparisonValue; }
            set { comparisonValue = value; }
        }
        protected string _operator = "=";
        /// <summary>
        /// GetResult accepts only =, &lt;&gt;, &gt;, &lt;, &gt;= and &lt;=; any other string, null
        /// included, falls out of the switch with error set.
        /// </summary>
        public string Operator
        {
            get { return this._operator; }
            set { this._operator = value; }
        }
        public override bool GetResult(Solrovan.Base.IVariablesContext source, out bool error)
        {
            error = false;

            // The exact type check below rejects a boxed long or short even when its number fits,
            // and a null value also sets error.
            object val = source.GetValue(ConditionExpression.VarName);
            //---
            if (val == null || val.GetType() != typeof(int))
            {
                error = true;
                return false;
            }
            //---
            int source_value = (int)val;
            //---
            switch (Operator)
            {
                // The int widens to decimal, so 5 against 5.5 gives false for "=" and true for
                // "<".
                case "=": return source_value == ComparisonValue;
                case "<>": return source_value != ComparisonValue;
                case ">": return source_value > ComparisonValue;
                case "<": return source_value < ComparisonValue;
                case ">=": return source_value >= ComparisonValue;
                case "<=": return source_value <= ComparisonValue;
            }
            //---
            error = true;
            return false;
        }
    }
}
