/*
 * Drives the condition editor controls and the report preview inside a shown Form, so that layout
 * and events run. Private fields are reached by reflection through Get, and clicks go through
 * PerformClick. The group editor tests check that the rows, the ConditionGroup model and the
 * enabled operator boxes stay in step. The CalcExpressionSet test checks that picking a variable
 * picks both the comparison type and its editor. The last two tests check what the report preview
 * and the RDLC generator build from DataTables.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Solrovan.Base;
using Solrovan.Conditions;
using Solrovan.Conditions.VariablesTypesComponents;
using Solrovan.Report;
using Solrovan.Serialization;
using Xunit;

namespace Solrovan.Controls.Tests
{
    /// <summary>Forms and controls; runs under Xvfb.</summary>
    public class EditorTests
    {
        /// <summary>
        /// Walks from the runtime type up through each base class, because GetField with these
        /// flags does not return private fields declared on a base type. The first match wins, and
        /// finding no match throws MissingFieldException naming the field.
        /// </summary>
        static T Get<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// The two long variables, n and m, let a test switch variables while keeping the same
        /// comparison type.
        /// </summary>
        static SerDictionary<string, VariableDescription> Vars()
        {
            return new SerDictionary<string, VariableDescription>
            {
                { "x", new VariableDescription(typeof(int), "X") },
                { "n", new VariableDescription(typeof(long), "N") },
                { "m", new VariableDescription(typeof(long), "M") },
                { "s", new VariableDescription(typeof(string), "S") },
            };
        }

        static Form Host(Control c)
        {
            // Show followed by DoEvents gives the control its handle and layout before any size or
            // position is read.
            var f = new Form { Width = 600, Height = 400 };
            f.Controls.Add(c);
            f.Show();
            Application.DoEvents();
            return f;
        }

        /// <summary>Clicks the control of an expression row's button panel that lies at x, y.</summary>
        static void ClickAt(Control row, int x, int y)
        {
            ((Button)Get<Panel>(row, "panButtons").GetChildAtPoint(new System.Drawing.Point(x, y))).PerformClick();
        }

        /// <summary>
        /// Expression x joined by And, then an empty subgroup, then expression s with no operator.
        /// This gives three rows, one of which is a nested editor.
        /// </summary>
        static ConditionGroup ThreeNodes()
        {
            var g = new ConditionGroup();
            g.Add(ConditionTests.Exp("x", new IntegerCalcExpression(), ELogicOperarions.And));
            g.Add(new ConditionGroup());
            g.Add(ConditionTests.Exp("s", new StringCalcExpression()));
            return g;
        }

        [Fact]
        public void Group_editor_shows_rows_and_adds_expression()
        {
            var editor = new GroupConditionEditor { VarTypesTable = Vars(), Group = ThreeNodes() };
            using (Form f = Host(editor))
            {
                var rows = Get<TableLayoutPanel>(editor, "tlpControls").Controls;
                int height = editor.Height;
                editor.Group = ThreeNodes();
                // Assigning a new group replaces the rows instead of adding to them. The height
                // therefore stays the same, and there are three rows, not six.
                Assert.Equal(height, editor.Height);
                Assert.Equal(3, rows.Count);
                Assert.IsType<GroupConditionEditor>(rows[1]);

                Get<Button>(editor, "btnAddExpression").PerformClick();
                Get<Button>(editor, "btnAddGroup").PerformClick();

                // Each button appends to the model: an expression at index 3 and a group at index
                // 4. Row 3 is bound to the same ConditionExpression object as the model.
                Assert.Equal(5, editor.Group.Nodes.Count);
                Assert.IsType<ConditionGroup>(editor.Group.Nodes[4]);
                Assert.Same(editor.Group.Nodes[3], ((CalcExpressionSet)rows[3]).ConditionExpression);
                // the row before the new ones may now choose its operator
                Assert.True(Get<ComboBox>(rows[2], "cmbLogicNext").Enabled);
                // The last row has nothing after it to join, so its operator box stays disabled.
                Assert.False(Get<ComboBox>(rows[4], "cmbLogicNext").Enabled);
            }
        }

        [Fact]
        public void Choosing_a_variable_sets_its_comparison_and_editor()
        {
            var exp = new ConditionExpression();
            var g = new ConditionGroup();
            g.Add(exp);
            var set = new CalcExpressionSet(Vars(), exp);
            using (Form f = Host(set))
            {
                // Picking n, a long, makes a LongCalcExpression and shows the integer editor,
                // which serves long values too.
                Get<ComboBox>(set, "cmbVariables").SelectedItem = "n";
                Assert.IsType<LongCalcExpression>(exp.Calc);
                Assert.Equal("n", exp.VarName);
                var table = Get<TableLayoutPanel>(set, "tblMain");
                var editor = table.Controls.OfType<IntegerCalcExpressionUserControl>().Single();

                var op = Get<ComboBox>(editor, "cmbOperator");
                op.SelectedItem = ">";
                // The operator and value set through the editor's combo box and up-down are
                // written straight into the calc, here > and 7.
                Get<NumericUpDown>(editor, "udValue").Value = 7;
                Assert.Equal(">", ((LongCalcExpression)exp.Calc).Operator);
                Assert.Equal(7m, ((LongCalcExpression)exp.Calc).ComparisonValue);

                // another variable of the same type keeps the comparison and its value
                LongCalcExpression calc = (LongCalcExpression)exp.Calc;
                Get<ComboBox>(set, "cmbVariables").SelectedItem = "m";
                Assert.Equal("m", exp.VarName);
                // The variable combo must still show m afterwards, so the change does not reset
                // the selection.
                Assert.Equal("m", Get<ComboBox>(set, "cmbVariables").SelectedItem);
                Assert.Same(calc, exp.Calc);
                Assert.Equal(7m, calc.ComparisonValue);

                Get<ComboBox>(set, "cmbVariables").SelectedItem = "s";
                // Changing to a string variable swaps both the calc and the editor. Single shows
                // that the old integer editor is removed, not left beside the new one.
                Assert.IsType<StringCalcExpression>(exp.Calc);
                Assert.Single(table.Controls.OfType<CalcExpressionUserControl>());
                Assert.IsType<StringCalcExpressionUserControl>(table.Controls.OfType<CalcExpressionUserControl>().Single());

                // a comparison that has no editor still lets the next choice show one
                set.ConditionExpression = new ConditionExpression(new IntegerCalcExpression(null));
                Get<ComboBox>(set, "cmbVariables").SelectedItem = "n";
                Assert.Single(table.Controls.OfType<IntegerCalcExpressionUserControl>());
            }
        }

        [Fact]
        public void Moving_and_removing_rows_keep_the_model_order()
        {
            // The node objects are kept so that later asserts can compare the model's order by
            // reference.
            ConditionGroup g = ThreeNodes();
            var first = g.Nodes[0];
            var sub = g.Nodes[1];
            var last = g.Nodes[2];
            var editor = new GroupConditionEditor { VarTypesTable = Vars(), Group = g };
            using (Form f = Host(editor))
            {
                var table = Get<TableLayoutPanel>(editor, "tlpControls");
                int height = editor.Height;

                // where the buttons show: up at the top left, down under it, remove to their right
                ClickAt(table.Controls[0], 12, 18);
                // Row 0's down button moves first below sub.
                Assert.Equal(new[] { sub, first, last }, g.Nodes);
                // Controls[2] is now the row of last, and its up button gives sub, last, first.
                ClickAt(table.Controls[2], 12, 6);
                Assert.Equal(new[] { sub, last, first }, g.Nodes);
                // Control indexes and table rows stay equal after the moves, so here Controls[i]
                // is the row at position i.
                Assert.Equal(new[] { 0, 1, 2 }, table.Controls.Cast<Control>().Select(c => table.GetRow(c)));
                Application.DoEvents();
                Assert.True(table.Controls[0].Top < table.Controls[1].Top && table.Controls[1].Top < table.Controls[2].Top);
                // first has become the last node, so its And is cleared to None.
                Assert.Equal(ELogicOperarions.None, first.NextOperation);
                Assert.False(Get<Button>(table.Controls[0], "btnUp").Enabled);

                Control row = table.Controls[1];
                // The point 38, 12 is the remove button of row 1, which now holds last.
                ClickAt(row, 38, 12);
                Assert.Equal(new[] { sub, first }, g.Nodes);
                // The remaining rows still point at the model's nodes, in the same order.
                Assert.Equal(new[] { sub, first }, table.Controls.Cast<ViewElement>().Select(r => Get<ConditionItem>(r, "condition_item")));
                // The editor shrinks by exactly the removed row's height.
                Assert.Equal(height - row.Height, editor.Height);
            }
        }

        [Fact]
        public void Preview_hands_table_definition_and_parameters_to_the_viewer()
        {
            var table = new DataTable("Plays");
            table.Columns.Add("Title");
            table.Columns.Add("Start time");
            table.Rows.Add("News", "08:00");
            // This one-row table supplies the report parameters: each column becomes a parameter
            // named after the column and valued by the row's cell.
            var parms = new DataTable();
            parms.Columns.Add("Station");
            parms.Columns.Add("Day");
            parms.Rows.Add("Radio 1", "Monday");

            using (var form = new frmPreviewDefault(table, parms, new ReportData(table, "Plays")))
            {
                form.Show();
                Application.DoEvents();
                ReportViewer viewer = Get<ReportViewer>(form, "reportViewer");
                LocalReport report = viewer.LocalReport;

                // The data source is named after the table and holds its DefaultView, and the
                // report definition lists that same name. The viewer is refreshed once.
                Assert.Equal("Plays", report.DataSources.Single().Name);
                Assert.Same(table.DefaultView, report.DataSources.Single().Value);
                Assert.Equal(new[] { "Plays" }, report.GetDataSourceNames());
                Assert.Equal(new[] { "Station=Radio 1", "Day=Monday" }, report.GetParameters().Select(p => p.Name + "=" + p.Values.Single()));
                Assert.Equal(1, viewer.RefreshCount);
            }
        }

        [Fact]
        public void Report_definition_lists_every_column()
        {
            var table = new DataTable("T");
            table.Columns.Add("Start time");
            table.Columns.Add("Title");
            // The generator is given an empty parameter table, so the definition must list no
            // ReportParameter.
            var doc = System.Xml.Linq.XDocument.Load(new RDLCReportGen("T", new DataTable(), new ReportData(table, null)).GetRdlcStream());
            // Each Field element's single child holds a column name, and the fields follow the
            // column order with spaces kept.
            var fields = doc.Descendants().Where(e => e.Name.LocalName == "Field").Select(e => e.Elements().Single().Value);
            Assert.Equal(new[] { "Start time", "Title" }, fields);
            Assert.DoesNotContain(doc.Descendants(), e => e.Name.LocalName == "ReportParameter");
        }
    }
}
