/*
 * Tests how a Condition evaluates a tree of ConditionGroup nodes against a table of variables, and
 * how each typed CalcExpression accepts or rejects values. They also cover saving a condition to a
 * file and loading it back. Exp and Source build expressions and variable tables; Exp is reused by
 * EditorTests, and XAndS gives the shared two-expression group. The assembly-wide attribute turns
 * off parallel runs, so tests that change static state, such as the culture in PlanTests, do not
 * overlap with other tests.
 */
using System;
using System.IO;
using Solrovan.Base;
using Solrovan.Conditions;
using Solrovan.Conditions.VariablesTypesComponents;
using Solrovan.Serialization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Solrovan.Controls.Tests
{
    public class ConditionTests
    {
        /// <summary>
        /// Each node carries the operator that joins it to the node after it. The default None is
        /// what the last node of a group is given here.
        /// </summary>
        internal static ConditionExpression Exp(string var, CalcExpression calc, ELogicOperarions next = ELogicOperarions.None)
        {
            return new ConditionExpression(calc) { VarName = var, NextOperation = next };
        }

        /// <summary>
        /// Reads the arguments as name, value, name, value. An odd count throws on the missing
        /// value, and a repeated name keeps its last value.
        /// </summary>
        static ConditionsCheckSource Source(params object[] pairs)
        {
            var s = new ConditionsCheckSource();
            for (int i = 0; i < pairs.Length; i += 2)
                s.VarTable[(string)pairs[i]] = pairs[i + 1];
            return s;
        }

        // x:int > 3 And s:string In "abc"
        static Condition XAndS()
        {
            var g = new ConditionGroup();
            g.Add(Exp("x", new IntegerCalcExpression { Operator = ">", ComparisonValue = 3 }, ELogicOperarions.And));
            g.Add(Exp("s", new StringCalcExpression { LogicalExpression = "abc" }));
            return new Condition { Group = g };
        }

        [Fact]
        public void Check_evaluates_group_over_variables()
        {
            Condition c = XAndS();
            // The string match ignores case and accepts a substring, so "abc" is found in
            // "xxABCxx". With x = 1 the And fails whatever s holds.
            Assert.True(c.Check(Source("x", 5, "s", "xxABCxx")));
            Assert.False(c.Check(Source("x", 1, "s", "xxABCxx")));
        }

        [Fact]
        public void Check_joins_subgroup_with_or()
        {
            // b = true Or (x > 3 And s In "abc")
            var root = new ConditionGroup();
            root.Add(Exp("b", new BooleanCalcExpression { ComparisonValue = true }, ELogicOperarions.Or));
            root.Add(XAndS().Group);
            var c = new Condition { Group = root };
            // The first case holds through b alone, although s is empty and x is 1. The third
            // fails because both sides of the Or are false.
            Assert.True(c.Check(Source("b", true, "x", 1, "s", "")));
            Assert.True(c.Check(Source("b", false, "x", 5, "s", "abc")));
            Assert.False(c.Check(Source("b", false, "x", 5, "s", "zzz")));
        }

        [Fact]
        public void Subgroup_without_operator_before_it_fails_the_check()
        {
            // b = true (x > 3 And s In "abc"), with no operator chosen after b
            var root = new ConditionGroup();
            root.Add(Exp("b", new BooleanCalcExpression { ComparisonValue = true }));
            root.Add(XAndS().Group);
            // Every expression here is true, yet a subgroup whose preceding node has None as its
            // operator makes Check return false. So each link in a chain needs an operator.
            Assert.False(new Condition { Group = root }.Check(Source("b", true, "x", 5, "s", "abc")));
        }

        [Fact]
        public void Wrong_value_type_is_an_error_and_fails_the_check()
        {
            Condition c = XAndS();
            // An int comparison given the long 5L fails the check. GetResult on the string "5"
            // reports an error instead of converting the value.
            Assert.False(c.Check(Source("x", 5L, "s", "abc")));
            bool error;
            Assert.False(((ConditionExpression)c.Group.Nodes[0]).GetResult(Source("x", "5"), out error));
            Assert.True(error);
        }

        [Fact]
        public void Expression_without_comparison_fails_the_check()
        {
            Condition c = XAndS();
            c.Group.Add(new ConditionExpression());
            // The empty expression is joined by Or to two true expressions, yet Check returns
            // false. A node with no comparison therefore spoils the whole result instead of being
            // skipped.
            c.Group.Nodes[1].NextOperation = ELogicOperarions.Or;
            Assert.False(c.Check(Source("x", 5, "s", "abc")));
        }

        [Fact]
        public void Unknown_operator_is_an_error()
        {
            var exps = new CalcExpression[]
            {
                new BooleanCalcExpression { Operator = "<" },
                new IntegerCalcExpression { Operator = "=>" },
                new LongCalcExpression { Operator = "==" },
                new DateTimeCalcExpression { Operator = "after" },
            };
            // values[i] has the type exps[i] expects, so any error comes from the operator alone.
            var values = new object[] { true, 1, 1L, DateTime.Now };
            for (int i = 0; i < exps.Length; i++)
            {
                bool error;
                Assert.False(Exp("v", exps[i]).GetResult(Source("v", values[i]), out error));
                Assert.True(error, exps[i].GetType().Name);
            }
        }

        [Fact]
        public void Each_type_compares_only_its_own_values()
        {
            var d = new DateTime(2014, 2, 10, 12, 0, 0);
            var cases = new Tuple<CalcExpression, object, object, bool>[]
            {
                Tuple.Create<CalcExpression, object, object, bool>(new BooleanCalcExpression { Operator = "<>", ComparisonValue = true }, false, 0, true),
                Tuple.Create<CalcExpression, object, object, bool>(new LongCalcExpression { Operator = ">=", ComparisonValue = 5000000000m }, 5000000000L, 5000000000d, true),
                Tuple.Create<CalcExpression, object, object, bool>(new FloatCalcExpression { Operator = "<", ComparisonValue = 2.5m }, 2.25f, 2.25d, true),
                Tuple.Create<CalcExpression, object, object, bool>(new DoubleCalcExpression { Operator = "<=", ComparisonValue = 2.5m }, 2.75d, 2.75f, false),
                Tuple.Create<CalcExpression, object, object, bool>(new DateTimeCalcExpression { Operator = ">", ComparisonValue = d }, d.AddSeconds(1), d.ToString(), true),
                Tuple.Create<CalcExpression, object, object, bool>(new StringCalcExpression { Operator = "Not in", LogicalExpression = "news|music" }, "weather", 1, true),
            };
            // In each case Item2 has the expression's own type and must give Item4 with no error.
            // Item3 is a close but different type, such as a double for a long comparison or a
            // string for a DateTime, and must set error.
            foreach (var c in cases)
            {
                bool error;
                ConditionExpression e = Exp("v", c.Item1);
                Assert.Equal(c.Item4, e.GetResult(Source("v", c.Item2), out error));
                Assert.False(error, c.Item1.GetType().Name);
                e.GetResult(Source("v", c.Item3), out error);
                Assert.True(error, c.Item1.GetType().Name + " accepted " + c.Item3.GetType().Name);
            }
        }

        [Fact]
        public void Real_values_outside_decimal_are_an_error()
        {
            bool error;
            // NaN and infinity are of the right double and float types, yet they still set error.
            Exp("v", new DoubleCalcExpression { Operator = "<>" }).GetResult(Source("v", double.NaN), out error);
            Assert.True(error);
            Exp("v", new FloatCalcExpression { Operator = "<" }).GetResult(Source("v", float.PositiveInfinity), out error);
            Assert.True(error);
        }

        [Fact]
        public void Expression_built_with_calc_links_it_back()
        {
            var calc = new IntegerCalcExpression();
            var e = new ConditionExpression(calc);
            // The constructor sets the calc's back reference to the expression that now holds it.
            Assert.Same(e, calc.ConditionExpression);
        }

        [Fact]
        public void Save_and_load_keep_tree_and_variable_types()
        {
            Condition c = XAndS();
            c.VarTypesTable = new SerDictionary<string, VariableDescription>
            {
                { "x", new VariableDescription(typeof(int), "X") },
                { "s", new VariableDescription(typeof(string), "S") },
            };
            string file = Path.GetTempFileName();
            try
            {
                // After Save and Load, the operators, the And link, and the types and display
                // names in VarTypesTable must all survive. The loaded tree must also give the same
                // check results as before.
                c.Save(file);
                Condition l = Condition.Load(file);
                Assert.Equal(typeof(int), l.VarTypesTable["x"].Type);
                Assert.Equal("S", l.VarTypesTable["s"].DisplayName);
                var exp = (ConditionExpression)l.Group.Nodes[0];
                Assert.Equal(ELogicOperarions.And, exp.NextOperation);
                Assert.Equal(">", ((IntegerCalcExpression)exp.Calc).Operator);
                Assert.True(l.Check(Source("x", 5, "s", "abc")));
                Assert.False(l.Check(Source("x", 5, "s", "zzz")));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Load_of_missing_or_broken_file_gives_null()
        {
            string file = Path.GetTempFileName();
            try
            {
                // Both unclosed XML and a deleted file make Load return null instead of throwing.
                // The second delete in finally is harmless, since File.Delete does nothing for a
                // missing file.
                File.WriteAllText(file, "<Condition><Group><Nodes>");
                Assert.Null(Condition.Load(file));
                File.Delete(file);
                Assert.Null(Condition.Load(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
