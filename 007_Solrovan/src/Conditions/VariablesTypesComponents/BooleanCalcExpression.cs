/*
 * Compares a named boolean variable from a variables context against a stored value using "=" or
 * "<>"; any failure sets the error flag and returns false.
 */
using System;
using Solrovan.Conditions;
using Solrovan.Conditions.Conditions;
using Solrovan.Variables.Components;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    [Serializable()]
    public class BooleanCalcExpression : CalcExpression
    {
        public BooleanCalcExpression() : base(typeof(BooleanCalcExpressionUserControl)) { }

        bool comparisonValue;
        public bool ComparisonValue
        {
            get { return comparisonValue; }
            set { comparisonValue = value; }
        }

        /// <summary>
        /// Defaults to equality; GetResult recognises only "=" and "&lt;&gt;".
        /// </summary>
        string _operator = "=";

        public string Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        public override bool GetResult(Solrovan.Base.IVariablesContext source, out bool error)
        {
            error = false;
            object obj = source.GetValue(ConditionExpression.VarName);
            // A missing variable, or one whose runtime type is not exactly bool, counts as an
            // error.
            if (obj == null || obj.GetType() != typeof(bool)) { error = true; return false; }

            bool varvalue = (bool)obj;

            switch (Operator)
            {
                case "=":
                    return varvalue == ComparisonValue;
                case "<>":
                    return varvalue != ComparisonValue;
                // Any other operator string, including null, is reported as an error.
                default:
                    error = true;
                    return false;
            }
        }
    }
}
