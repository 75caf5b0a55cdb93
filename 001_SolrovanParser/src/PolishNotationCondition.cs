/*
 * Decides whether a text record satisfies a boolean condition over substrings, with the condition
 * held as a token list in postfix (reverse Polish) order. Assigning Expression rebuilds that list
 * through the virtual GetWorkexp and then runs a trial evaluation on an empty string, so a
 * malformed expression surfaces at assignment time. ExpResult later reduces the list once per
 * record.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Solrovan.Parser
{
    [Serializable]
    public partial class PolishNotationCondition
    {
        /// <summary>
        /// Postfix tokens: substrings to look for, the operators &amp; and |, and the literals +
        /// (true) and - (false); null means no expression.
        /// </summary>
        protected List<string> workexp;

        /// <summary>
        /// Pushes onto a linked stack of chars and returns the new head, which the caller must
        /// keep.
        /// </summary>
        private ExpNode ExpResultPUSH(ExpNode HEAD, char value)
        {
            ExpNode NEW = null;
            NEW = new ExpNode();
            NEW.Value = value;
            NEW.Next = HEAD;
            return NEW;
        }
        /// <summary>
        /// Pops into the ref head; an empty stack returns '\0' and stays null.
        /// </summary>
        private char ExpResultDEL(ref ExpNode HEAD)
        {
            char value;
            ExpNode tmp = null;
            value = '\0';
            if (HEAD == null) { return value; }
            tmp = HEAD;
            value = tmp.Value;
            HEAD = tmp.Next;
            return value;
        }
        /// <summary>
        /// Ranks | as 3, &amp; as 2, ( as 1 and every other char as 0.
        /// </summary>
        private Int32 ExpResultPRIOR(char a)
        {
            switch (a)
            {
                case '&': return 2;
                case '(': return 1;
                case '|': return 3;
                default: return 0;
            }
        }

        public PolishNotationCondition(string expression)
        {
            this.Expression = expression;
        }
        public PolishNotationCondition()
        {
            this.Expression = null;
        }

        protected virtual List<string> GetWorkexp(string value)
        {
            List<string> workexp = null;
            workexp = new List<string>();
            List<string> result = this.GetWorkexp(value, workexp);

            return result;
        }

        public virtual StringFilterResult ExpResult(string record)
        {
            string[] work = null;
            int i;
            string[] tmp = null;
            string first;
            string second = null;
            first = null;
            StringFilterResult bResult = StringFilterResult.No;

            // Null workexp, i.e. no Expression, gives Error rather than No.
            if (workexp == null)
            {
                return StringFilterResult.Error;
            }
            work = workexp.ToArray();
            // A single operand is a plain case-insensitive substring test; a lone + or - skips the
            // loop and is read at the end.
            if (work.Length == 1 && work[0] != "+" && work[0] != "-")
            {
                bResult = record.IndexOf(work[0], StringComparison.InvariantCultureIgnoreCase) == -1 ? StringFilterResult.No : StringFilterResult.Yes;
                return bResult;
            }
            // Each pass finds the leftmost operator, replaces it and its two preceding tokens with
            // + or -, and shortens the list by two. Example: record "disk full error", tokens
            // [disk, error, &, warn, |]; the & pass gives [+, warn, |], the | pass gives [+], so
            // the result is Yes.
            while (work.Length > 1)
            {
                // Every pass removes two tokens, so an even count of 6 or more reaches 4 and is
                // rejected here.
                if (work.Length == 4) { throw new Exception("Logical expression is error!"); }
                tmp = new string[work.Length - 2];
                for (i = 0; i < work.Length; i++)
                {
                    bool left, right;
                    if (work[i] == "&" || work[i] == "|")
                    {
                        first = work[i - 2];
                        second = work[i - 1];
                        if (work[i] == "&")
                        {

                            // Operands use case-insensitive substring search, and both sides are
                            // always evaluated.
                            left = ((first != "-") && ((first == "+") || (record.IndexOf(first, StringComparison.InvariantCultureIgnoreCase) != -1))) ? true : false;
                            right = ((second != "-") && ((second == "+") || (record.IndexOf(second, StringComparison.InvariantCultureIgnoreCase) != -1))) ? true : false;
                            if (left && right) { tmp[i - 2] = "+"; } else { tmp[i - 2] = "-"; }
                        }
                        if (work[i] == "|")
                        {

                            left = !((first != "-") && ((first == "+") || (record.IndexOf(first, StringComparison.InvariantCultureIgnoreCase) != -1))) ? false : true;
                            right = !((second != "-") && ((second == "+") || (record.IndexOf(second, StringComparison.InvariantCultureIgnoreCase) != -1))) ? false : true;
                            if (left || right) { tmp[i - 2] = "+"; } else { tmp[i - 2] = "-"; }
                        }
                        // Tokens before the operands were copied by the else branch as the scan
                        // passed them; this moves the tokens after the operator to just behind the
                        // new result.
                        Array.Copy(work, i + 1, tmp, i - 1, work.Length - (i + 1));
                        work = tmp;
                        break;
                    }
                    else
                    {
                        if (i < tmp.Length) { tmp[i] = work[i]; }
                    }
                }
            }
            bResult = work[0] == "+" ? StringFilterResult.Yes : StringFilterResult.No;
            return bResult;
        }


        private string expression;
        [XmlElement]
        public string Expression
        {
            get
            {
                string tmp = this.expression;
                return tmp;
            }
            set
            {
                // The list is rebuilt and trial-evaluated on every assignment, even of the same
                // value; the result is discarded, and an exception from the trial reaches the
                // caller unless an override catches it.
                if (this.expression != value) { this.expression = value; }
                if (expression == null) { this.workexp = null; }
                else
                {
                    this.workexp = this.GetWorkexp(this.expression);
                    this.ExpResult(string.Empty);
                }
            }
        }
    }
}
