/*
 * Checks a string variable against a filter expression. Setting LogicalExpression parses the text
 * into a PolishNotationCondition. GetResult reads the variable named by the inherited
 * ConditionExpression, runs the filter, and applies Operator, where "In" keeps a Yes match and any
 * other value inverts it. A missing filter, a non-string value or a filter error sets the out flag
 * and returns false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using Solrovan.Conditions.VariablesTypesComponents;
using Solrovan.Base;
using Solrovan.Parser;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    [Serializable]
   
    public class StringCalcExpression : CalcExpression
    {
        
        #region Internal Variables
        private PolishNotationCondition strFilter;
        protected string _operator = "In";
        string logical_expression = string.Empty;
        #endregion

        #region Methods

        public StringCalcExpression()
            : base(typeof(StringCalcExpressionUserControl))
        {
        }

        public override bool GetResult(IVariablesContext source, out  bool error)
        {
            
            error = false;
            // There is no filter until LogicalExpression has been set to text that parses, so an
            // unset expression counts as an error.
            if (strFilter == null) 
            {
                error = true;
                return false;
            }
            
            object val = source.GetValue(ConditionExpression.VarName);

            // An exact type check: null or any non-string value, such as a number, is an error and
            // is not converted.
            if (val == null || val.GetType() != typeof(string))
            {
                error = true;
                return false;
            }

            string txt = (string)val;
            StringFilterResult result = strFilter.ExpResult(txt);
            if (result == StringFilterResult.Error)
            {
                error = true;
                return false;
            }
            
            // The comparison is case-sensitive, so for example "in" takes the inverted branch and
            // returns true whenever the filter did not answer Yes.
            if (Operator == "In")
                return result == StringFilterResult.Yes;
            else
                return result != StringFilterResult.Yes;

        }

        #endregion

        #region Properties

        public string LogicalExpression
        {
            get
            {
                return logical_expression;
            }
            set
            {
                if (logical_expression == value)
                    return;

                string strOldLogicalExpression = logical_expression;
                PolishNotationCondition strOldFilter = strFilter;
                
                logical_expression = value;
                // If parsing throws, both the text and the filter are restored. An invalid
                // expression is silently rejected and the property keeps its previous value.
                try
                {
                    strFilter = new PolishNotationCondition(LogicalExpression);
                }
                catch
                {
                    strFilter = strOldFilter;
                    logical_expression = strOldLogicalExpression;   
                }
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

    }
    
}
