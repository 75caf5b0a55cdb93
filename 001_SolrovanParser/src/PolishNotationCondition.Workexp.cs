using System.Collections.Generic;

namespace Solrovan.Parser
{
    public partial class PolishNotationCondition
    {
        /// <summary>
        /// Turns an infix expression into postfix tokens appended to workexp. Keywords run up to
        /// the next '&amp;', '|', '(' or ')' and are trimmed, so they may hold spaces. An empty
        /// expression gives one empty keyword, which every record contains. Unbalanced brackets or
        /// keywords left without an operator give null, which ExpResult answers with Error; surplus
        /// operators are left for ExpResult to reject.
        /// </summary>
        protected List<string> GetWorkexp(string value, List<string> workexp)
        {
            ExpNode HEAD = null;
            string keyword = string.Empty;
            int depth = 0;

            for (int i = 0; i <= value.Length; i++)
            {
                bool last = i == value.Length;
                char c = last ? ')' : value[i];
                if (!last && c != '&' && c != '|' && c != '(' && c != ')')
                {
                    keyword += c;
                    continue;
                }

                if (keyword.Trim() != string.Empty)
                {
                    workexp.Add(keyword.Trim());
                    depth++;
                }
                keyword = string.Empty;

                if (c == '(')
                {
                    HEAD = ExpResultPUSH(HEAD, c);
                }
                else if (c == ')')
                {
                    while (HEAD != null && HEAD.Value != '(')
                        depth = this.AddOperator(workexp, ref HEAD, depth);
                    // A closing bracket needs its opening one; the end of the text needs none left.
                    if ((HEAD == null) != last) return null;
                    ExpResultDEL(ref HEAD);
                }
                else
                {
                    while (HEAD != null && ExpResultPRIOR(HEAD.Value) >= ExpResultPRIOR(c))
                        depth = this.AddOperator(workexp, ref HEAD, depth);
                    HEAD = ExpResultPUSH(HEAD, c);
                }
            }

            // More keywords than operators can join would leave ExpResult a list with no operator
            // to reduce. Too many operators are found by ExpResult itself.
            if (depth > 1) return null;
            if (workexp.Count == 0) workexp.Add(string.Empty);

            return workexp;
        }

        /// <summary>
        /// Moves the operator on top of the stack to the output. Gives the count of keywords less
        /// operators so far.
        /// </summary>
        private int AddOperator(List<string> workexp, ref ExpNode HEAD, int depth)
        {
            workexp.Add(ExpResultDEL(ref HEAD).ToString());
            return depth - 1;
        }
    }
}
