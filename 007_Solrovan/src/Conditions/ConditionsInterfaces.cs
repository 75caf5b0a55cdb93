using Solrovan.Base;

namespace Solrovan.Conditions
{
    /// <summary>
    /// How a node of a condition tree joins the node after it; None adds no operator.
    /// </summary>
    public enum ELogicOperarions
    {
        None = 0,
        And = 1,
        Or = 2
    }

    public interface IConditionItem
    {
        ConditionGroup Parent { get; set; }
        ELogicOperarions NextOperation { get; set; }
    }

    public interface IConditionGroup : IConditionItem
    {
        void Add(ConditionItem item);
        System.Collections.Generic.List<ConditionItem> Nodes { get; set; }
    }

    public interface IConditionExpression : IConditionItem
    {
        string VarName { get; set; }
        bool GetResult(IVariablesContext source, out bool error);
    }

    public interface ICondition
    {
        ConditionGroup Group { get; set; }
        bool Check(IVariablesContext source);
    }
}
