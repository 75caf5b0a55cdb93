using System;
using System.Drawing;
using System.Windows.Forms;

namespace Solrovan.Conditions.VariablesTypesComponents
{
    /// <summary>
    /// Base of the comparison editors: an operator list and a value control side by side. The
    /// editor shows Expression.Calc and writes every change straight back to it.
    /// </summary>
    public class CalcExpressionUserControl : UserControl
    {
        protected ComboBox cmbOperator;
        /// <summary>
        /// Set while the controls are being filled from the expression, so their change events
        /// do not write the values back.
        /// </summary>
        protected bool isFilling = false;
        private ConditionExpression expression;

        public CalcExpressionUserControl()
        {
            cmbOperator = new ComboBox();
            cmbOperator.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbOperator.Location = new Point(0, 3);
            cmbOperator.Size = new Size(50, 21);
            cmbOperator.SelectedIndexChanged += new EventHandler(OnValueChanged);
            Controls.Add(cmbOperator);
            Dock = DockStyle.Fill;
            Size = new Size(200, 27);
        }

        public ConditionExpression Expression
        {
            get { return expression; }
            set
            {
                expression = value;
                isFilling = true;
                try
                {
                    if (expression != null && expression.Calc != null)
                        ReadExpression(expression.Calc);
                }
                finally
                {
                    isFilling = false;
                }
            }
        }

        /// <summary>
        /// Adds the value control to the right of the operator list.
        /// </summary>
        protected void AddValueControl(Control control)
        {
            control.Location = new Point(cmbOperator.Right + 3, 3);
            control.Width = 140;
            control.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            Controls.Add(control);
        }

        protected void OnValueChanged(object sender, EventArgs e)
        {
            if (isFilling || expression == null || expression.Calc == null)
                return;
            WriteExpression(expression.Calc);
        }

        protected virtual void ReadExpression(CalcExpression calc)
        {
        }

        protected virtual void WriteExpression(CalcExpression calc)
        {
        }
    }

    /// <summary>
    /// "=" or "&lt;&gt;" and a check box.
    /// </summary>
    public class BooleanCalcExpressionUserControl : CalcExpressionUserControl
    {
        private CheckBox chkValue = new CheckBox();

        public BooleanCalcExpressionUserControl()
        {
            cmbOperator.Items.AddRange(new object[] { "=", "<>" });
            chkValue.CheckedChanged += new EventHandler(OnValueChanged);
            AddValueControl(chkValue);
        }

        protected override void ReadExpression(CalcExpression calc)
        {
            BooleanCalcExpression exp = (BooleanCalcExpression)calc;
            cmbOperator.SelectedItem = exp.Operator;
            chkValue.Checked = exp.ComparisonValue;
        }

        protected override void WriteExpression(CalcExpression calc)
        {
            BooleanCalcExpression exp = (BooleanCalcExpression)calc;
            if (cmbOperator.SelectedItem != null)
                exp.Operator = (string)cmbOperator.SelectedItem;
            exp.ComparisonValue = chkValue.Checked;
        }
    }

    /// <summary>
    /// Six comparison operators and a number; serves int, long, float and double.
    /// </summary>
    public class IntegerCalcExpressionUserControl : CalcExpressionUserControl
    {
        private NumericUpDown udValue = new NumericUpDown();

        public IntegerCalcExpressionUserControl()
        {
            cmbOperator.Items.AddRange(new object[] { "=", "<>", ">", "<", ">=", "<=" });
            udValue.Minimum = decimal.MinValue;
            udValue.Maximum = decimal.MaxValue;
            udValue.ValueChanged += new EventHandler(OnValueChanged);
            AddValueControl(udValue);
        }

        protected override void ReadExpression(CalcExpression calc)
        {
            IntegerCalcExpression exp = (IntegerCalcExpression)calc;
            cmbOperator.SelectedItem = exp.Operator;
            // Float and double values may have a fraction; the integer types show none.
            udValue.DecimalPlaces = (calc is FloatCalcExpression || calc is DoubleCalcExpression) ? 4 : 0;
            udValue.Value = exp.ComparisonValue;
        }

        protected override void WriteExpression(CalcExpression calc)
        {
            IntegerCalcExpression exp = (IntegerCalcExpression)calc;
            if (cmbOperator.SelectedItem != null)
                exp.Operator = (string)cmbOperator.SelectedItem;
            exp.ComparisonValue = udValue.Value;
        }
    }

    /// <summary>
    /// "In" or "Not in" and the keyword expression the text is checked against.
    /// </summary>
    public class StringCalcExpressionUserControl : CalcExpressionUserControl
    {
        private TextBox txtExpression = new TextBox();

        public StringCalcExpressionUserControl()
        {
            cmbOperator.Items.AddRange(new object[] { "In", "Not in" });
            txtExpression.TextChanged += new EventHandler(OnValueChanged);
            AddValueControl(txtExpression);
        }

        protected override void ReadExpression(CalcExpression calc)
        {
            StringCalcExpression exp = (StringCalcExpression)calc;
            cmbOperator.SelectedItem = exp.Operator == "In" ? "In" : "Not in";
            txtExpression.Text = exp.LogicalExpression;
        }

        protected override void WriteExpression(CalcExpression calc)
        {
            StringCalcExpression exp = (StringCalcExpression)calc;
            if (cmbOperator.SelectedItem != null)
                exp.Operator = (string)cmbOperator.SelectedItem;
            // An expression that does not parse is kept out by LogicalExpression itself.
            exp.LogicalExpression = txtExpression.Text;
        }
    }

    /// <summary>
    /// Six comparison operators and a date and time.
    /// </summary>
    public class DateTimeCalcExpressionUserControl : CalcExpressionUserControl
    {
        private DateTimePicker dtpValue = new DateTimePicker();

        public DateTimeCalcExpressionUserControl()
        {
            cmbOperator.Items.AddRange(new object[] { "=", "<>", ">", "<", ">=", "<=" });
            dtpValue.Format = DateTimePickerFormat.Custom;
            dtpValue.CustomFormat = "dd.MM.yyyy HH:mm:ss";
            dtpValue.ValueChanged += new EventHandler(OnValueChanged);
            AddValueControl(dtpValue);
        }

        protected override void ReadExpression(CalcExpression calc)
        {
            DateTimeCalcExpression exp = (DateTimeCalcExpression)calc;
            cmbOperator.SelectedItem = exp.Operator;
            dtpValue.Value = exp.ComparisonValue;
        }

        protected override void WriteExpression(CalcExpression calc)
        {
            DateTimeCalcExpression exp = (DateTimeCalcExpression)calc;
            if (cmbOperator.SelectedItem != null)
                exp.Operator = (string)cmbOperator.SelectedItem;
            exp.ComparisonValue = dtpValue.Value;
        }
    }
}
