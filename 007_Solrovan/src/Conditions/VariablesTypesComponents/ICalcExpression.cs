using Solrovan.Base;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    /// <summary>
    /// Comparison of one variable's value; error is set when the value or the operator cannot be
    /// evaluated.
    /// </summary>
    public interface ICalcExpression
    {
        bool GetResult(IVariablesContext source, out bool error);
    }
}
