/*
 * Models a boolean condition as a tree of groups and expressions, each joined to its next sibling
 * by And or Or. Check walks the tree depth-first and builds a string in which each expression's
 * result becomes '+' or '-', each group is wrapped in parentheses and each operator becomes '&' or
 * '|'. PolishNotationCondition then evaluates that string. ConditionsCheckSource is a
 * dictionary-backed source of variable values, and Save and Load store a Condition as XML with
 * XmlSerializer.
 */
using System;
using System.Collections.Generic;
using Solrovan.Conditions.VariablesTypesComponents;
using Solrovan.Base;

namespace Solrovan.Conditions
{
    /// <summary>
    /// XmlInclude lets XmlSerializer write and read both derived node types when they appear in
    /// lists typed as ConditionItem.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(ConditionExpression))]
    [System.Xml.Serialization.XmlInclude(typeof(ConditionGroup))]
    public class ConditionItem : IConditionItem
    {
        public ConditionItem()
            : base()
        {
        }

        private ELogicOperarions nextOperation;
        private ConditionGroup parent;
        /// <summary>
        /// Parent points back up the tree, so it is kept out of XML; Add and the Nodes getter set
        /// it again.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ConditionGroup Parent
        {
            get { return parent; }
            set
            {
                if (parent == value)
                    return;
                parent = value;
            }
        }

        /// <summary>
        /// Operator joining this item to the next sibling. Only And and Or add a symbol to the
        /// encoded string, and any other value adds nothing.
        /// </summary>
        public ELogicOperarions NextOperation
        {
            get { return nextOperation; }
            set
            {
                if (nextOperation == value)
                    return;
                nextOperation = value;
            }
        }
    }

    /// <summary>
    /// Variable context over a plain dictionary; names that are not in the table give null rather
    /// than KeyNotFoundException.
    /// </summary>
    public class ConditionsCheckSource : IVariablesContext
    {
        private Dictionary<string, object> varTable = new Dictionary<string, object>();
        public Dictionary<string, object> VarTable
        {
            get { return varTable; }
            set
            {
                if (varTable == value)
                    return;
                varTable = value;
            }
        }

        public virtual object GetValue(string name)
        {
            if (VarTable.ContainsKey(name))
                return VarTable[name];
            else
                return null;
        }
    }

    [Serializable]
    public class ConditionGroup : ConditionItem, IConditionGroup
    {
        protected List<ConditionItem> nodes;
        public ConditionGroup()
            : base()
        {
            nodes = new List<ConditionItem>();
        }

        public void Add(ConditionItem item)
        {
            // Setting Parent here gives each added item a link back to its group.
            nodes.Add(item);
            item.Parent = this;
        }

        public List<ConditionItem> Nodes
        {
            get
            {
                // Every read points each child's Parent at this group, which covers items placed
                // in the list without Add, such as through the setter or by direct list access.
                foreach (ConditionItem x in nodes)
                    if (x.Parent != this)
                        x.Parent = this;
                return nodes;
            }

            set
            {
                if (nodes == value)
                    return;
                nodes = value;
            }
        }
    }

    [Serializable]
    public class ConditionExpression : ConditionItem, IConditionExpression
    {
        public ConditionExpression() : base()
        {
        }

        public ConditionExpression(CalcExpression calcexp)
            : this()
        {
            Calc = calcexp;
        }

        private string varName;
        public string VarName
        {
            get { return varName; }
            set { varName = value; }
        }



        private CalcExpression calc;
        public CalcExpression Calc
        {
            get { return calc; }
            // A non-null calc is also linked back to this expression, so the calc and its owning
            // node refer to each other.
            set
            {
                if (calc == value)
                    return;
                calc = value;
                if (calc != null)
                    calc.ConditionExpression = this;
            }
        }

        public bool GetResult(IVariablesContext source, out bool error)
        {
            // A missing Calc counts as an error with a false result, not an exception.
            if (calc == null)
            {
                error = true;
                return false;
            }
            else
                return calc.GetResult(source, out error);
        }
    }


    [Serializable]
    public class Condition : ICondition
    {
        public Condition() : base()
        {

        }

        /// <summary>
        /// Maps variable names to descriptions of their types, and is kept and serialized with the
        /// condition.
        /// </summary>
        private Solrovan.Serialization.SerDictionary<string, Solrovan.Base.VariableDescription> varTypesTable;
        public Solrovan.Serialization.SerDictionary<string, Solrovan.Base.VariableDescription> VarTypesTable
        {
            get { return varTypesTable; }
            set
            {
                if (varTypesTable == value)
                    return;
                varTypesTable = value;
            }
        }

        private ConditionGroup group;
        public ConditionGroup Group
        {
            get { return group; }
            set
            {
                if (group == value)
                    return;
                group = value;
            }
        }


        private String prev_exp_string = String.Empty;
        private Solrovan.Parser.PolishNotationCondition strFilter;


        /// <summary>
        /// Appends '&amp;' for And and '|' for Or; any other value appends nothing.
        /// </summary>
        private void SetOperator(ELogicOperarions oper, ref string result)
        {
            switch (oper)
            {
                case ELogicOperarions.And:
                    result += "&";
                    break;
                case ELogicOperarions.Or:
                    result += "|";
                    break;
            }
        }

        /// <summary>
        /// Example: a group holding expression A (true, And) and expression B (false), where
        /// neither B nor the group has And or Or, encodes as "(+&amp;-)". Items that are neither a
        /// group nor an expression add nothing, and once error is set every further call returns at
        /// once.
        /// </summary>
        private void GetExpRecurse(ConditionItem item, IVariablesContext source, ref string result, ref bool error)
        {
            if (error)
                return;

            if (item is ConditionGroup)
            {
                ConditionGroup i = (ConditionGroup)item;
                result += "(";
                foreach (ConditionItem j in i.Nodes)
                {
                    GetExpRecurse(j, source, ref result, ref error);
                    if (error)
                    {
                        // The partial string is dropped, and the error flag carries the failure
                        // back to Check.
                        result = null;
                        return;
                    }
                }
                result += ")";
                SetOperator(item.NextOperation, ref result);

            }
            else if (item is ConditionExpression)
            {
                ConditionExpression i = (ConditionExpression)item;
                // Each expression overwrites error; the group loop checks it right after each
                // child.
                bool temp = i.GetResult(source, out error);
                result += temp ? "+" : "-";
                SetOperator(item.NextOperation, ref result);
            }
        }

        /// <summary>
        /// Any existing file is deleted first, because FileMode.CreateNew throws when the file
        /// already exists.
        /// </summary>
        public void Save(string filename)
        {
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(this.GetType());
            if (System.IO.File.Exists(filename))
                System.IO.File.Delete(filename);
            using (System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.CreateNew))
            {
                ser.Serialize(fs, this);
            }
        }

        /// <summary>
        /// Gives null both for a missing file and for content the serializer cannot read. Failures
        /// while opening the stream are outside the try block and still propagate.
        /// </summary>
        public static Condition Load(string filename)
        {
            Condition result = null;
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(Condition));
            if (!System.IO.File.Exists(filename))
                return null;
            using (System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open))
            {
                try
                {
                    result = (Condition)ser.Deserialize(fs);
                }
                catch
                {
                    result = null;
                }
            }
            return result;
        }

        public bool Check(IVariablesContext source)
        {
            if (source == null)
                throw new Exception("Source object is null");
            String result = String.Empty;
            bool error = false;
            // A null Group leaves the string empty, so Check returns false without parsing.
            GetExpRecurse(this.Group, source, ref result, ref error);
            if (result == String.Empty)
                return false;
            if (strFilter == null || prev_exp_string != result)
                strFilter = new Solrovan.Parser.PolishNotationCondition(result);

            Solrovan.Parser.StringFilterResult r = Solrovan.Parser.StringFilterResult.No;
            if (!error)
                r = strFilter.ExpResult(String.Empty);
            else
                r = Solrovan.Parser.StringFilterResult.Error;
            // Only Yes counts as true; No and Error both give false.
            return (r == Solrovan.Parser.StringFilterResult.Yes);
        }
    }
}
