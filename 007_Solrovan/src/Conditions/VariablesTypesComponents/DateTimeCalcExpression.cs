/*
 * Compares a DateTime variable, read from an IVariablesContext, against a stored value using one
 * of six operator strings. The error flag separates a missing or non-DateTime value, or an unknown
 * operator, from a plain false result.
 */
#region NameSpace

using Solrovan.Base;
using System;
#endregion

namespace Solrovan.Conditions.VariablesTypesComponents
{
    [Serializable]
    public class DateTimeCalcExpression : CalcExpression
    {
        
        #region Constructor

        /// <summary>
        /// Passes the DateTimeCalcExpressionUserControl type to the base constructor.
        /// </summary>
        public DateTimeCalcExpression()
            : base(typeof(DateTimeCalcExpressionUserControl))
        {
        }

        #endregion

        #region Property

        public DateTime ComparisonValue
        {
            get
            {

                return comparisonValue;
            }
            set
            {
                comparisonValue = value;
            }
        }

        public string Operator
        {
            get
            {
                return _operator;
            }
            set
            {
                _operator = value;
            }
        }
        #endregion

        #region Method

        public override bool GetResult(IVariablesContext source, out bool error)
        {
            error = false;
            var value = source.GetValue(ConditionExpression.VarName);
            // An exact type match is required, so null or any other type, even a string holding a
            // date, sets error and returns false.
            if (value == null || value.GetType() != typeof(DateTime))
            {
                error = true;
                return false;
            }

            DateTime valToCheck = (DateTime)value;
            // DateTime operators compare ticks and ignore Kind, so a UTC value and a local value
            // with equal ticks count as equal.
            switch (Operator)
            {
                case "=":
                    return valToCheck == ComparisonValue;
                case "<>":
                    return valToCheck != ComparisonValue;
                case ">":
                    return valToCheck > ComparisonValue;
                case "<":
                    return valToCheck < ComparisonValue;
                case ">=":
                    return valToCheck >= ComparisonValue;
                case "<=":
                    return valToCheck <= ComparisonValue;
            }
            // Reached only when Operator matches none of the six cases, null included.
            error = true;
            return false;
        }
        #endregion

        #region Fields
        /// <summary>
        /// Defaults to the time the instance is created.
        /// </summary>
        private DateTime comparisonValue = DateTime.Now;
        private string _operator = "=";
        #endregion
    }
}
