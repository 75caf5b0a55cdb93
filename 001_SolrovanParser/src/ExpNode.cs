using System;

namespace Solrovan.Parser
{
    /// <summary>
    /// A node of the operator stack that PolishNotationCondition keeps while it turns an expression
    /// into postfix order.
    /// </summary>
    public class ExpNode
    {
        public char Value;
        public ExpNode Next;
    }
}
