/*
 * Edits one condition expression in a single row. The variable table fills the variable list, and
 * picking a variable gives the expression a calculation object matching that variable's .NET type.
 * ResetControl then puts that calculation's editor control into the row and writes the
 * expression's name and next operation back into the two lists. Setting cmbVariables.SelectedItem
 * inside ResetControl raises cmbVariables_SelectedIndexChanged, which calls ResetControl again, so
 * the isResetControl flag makes that nested call return at once.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solrovan.Conditions.Base;
using Solrovan.Conditions.VariablesTypesComponents;
using Solrovan.Base;
using Solrovan.Serialization;
using Solrovan.Base.TypesComponents;

namespace Solrovan.Conditions
{
    /// <summary>
    /// Набор значений для состояния условия
    /// </summary>
    public partial class CalcExpressionSet : ViewElement
    {
        public CalcExpressionSet()
        {
            InitializeComponent();
        }

        public CalcExpressionSet(SerDictionary<string, VariableDescription> var_table, ConditionExpression condition_expression)
            : this()
        {
            // The table is set before the expression because the ConditionExpression setter runs
            // ResetControl, which needs the names already in cmbVariables; otherwise an expression
            // that has a calculation loses it because its name is not yet listed.
            VarTypesTable = var_table;
            ConditionExpression = condition_expression;
        }

        /// <summary>
        /// Заполняет ComboBox списком переменных
        /// </summary>
        void ResetComboBox()
        {
            // Clearing first keeps names from doubling when the table is replaced, and a null
            // table leaves the list empty.
            cmbVariables.Items.Clear();
            if (varTypesTable == null)
            {
                return;
            }
            foreach (string var_name in varTypesTable.Keys)
            {
                cmbVariables.Items.Add(var_name);
            }
        }

        /// <summary>
        /// Kept so the next ResetControl can remove this editor from tblMain before adding another
        /// one.
        /// </summary>
        private Control type_varset_control;

        /// <summary>
        /// Re-entrancy guard: every exit path of ResetControl must set it back to false, or every
        /// later refresh is skipped.
        /// </summary>
        private bool isResetControl = false;

        private void ResetControl()
        {
            if (isResetControl)
            {
                return;
            }
            isResetControl = true;

            if (type_varset_control != null)
            {
                // The old editor is removed before any check, so on each early return below the
                // row is left without an editor.
                tblMain.Controls.Remove(type_varset_control);
            }
            if (ConditionExpression != null)
            {
                if (ConditionExpression != null)
                {
                    if (ConditionExpression.Calc != null)
                    {
                        type_varset_control = ConditionExpression.Calc.ExpEditorUserControl;
                        // With no editor from the calculation, the row stays empty and the guard
                        // is released.
                        if (type_varset_control == null)
                        {
                            isResetControl = false;
                            return;
                        }

                        cmbVariables.SelectedItem = ConditionExpression.VarName;
                        cmbLogicNext.SelectedItem = ConditionExpression.NextOperation;
                        // Null means the stored name matched no entry in the variable table, so
                        // the calculation is dropped rather than shown against the wrong variable.
                        if( cmbVariables.SelectedItem == null)
                        { // ошибка имя переменной отсутствует в таблице переменных
                            type_varset_control = null;
                            ConditionExpression.Calc = null;
                            isResetControl = false;
                            // The second pass finds Calc null, skips the inner block and clears
                            // the flag, so the recursion stops after one level.
                            ResetControl(); // повторный вызов
                            return;
                        }
                        // Cells (0,0), (2,0) and (3,0) are taken, so the table places the editor
                        // in column 1, between the two lists.
                        tblMain.Controls.Add(type_varset_control);
                    }
                }
            }
            isResetControl = false;
        }

        public ConditionExpression ConditionExpression
        {
            get
            {
                // The expression lives in the inherited condition_item field, and this property
                // only casts it.
                return (ConditionExpression)condition_item; 
            }
            set
            {
                condition_item = value;
                ResetControl();
            }
        }

        /// <summary>
        /// Словарь типов переменных
        /// </summary>
        public override SerDictionary<string, VariableDescription> VarTypesTable
        {
            get
            {
                return base.VarTypesTable;
            }
            set
            {
                base.VarTypesTable = value;
                // The list is rebuilt from the new table; the current selection and editor are not
                // restored here.
                ResetComboBox();
            }
        }

        private void cmbVariables_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (varTypesTable == null)
            {
                return;
            }
            if (ConditionExpression == null)
            {
                return;
            }
            string var_name = (string)cmbVariables.SelectedItem;
            // The selected text indexes the table directly, which works because ResetComboBox
            // fills the list only with its keys.
            Type type_t = varTypesTable[var_name].Type;
            // формирование редактора
            {
                ConditionExpression _current_calc_exp = ConditionExpression;
                if (_current_calc_exp != null)
                {
                    // The type tests are independent, and a Calc already of the right class is
                    // kept. Reselecting an int variable keeps the existing IntegerCalcExpression
                    // object, while switching from a string variable to an int one replaces it
                    // with a new IntegerCalcExpression. A type outside these seven leaves Calc
                    // unchanged.
                    if (type_t == typeof(string))
                    {
                        if (_current_calc_exp.Calc == null || _current_calc_exp.Calc.GetType() != typeof(StringCalcExpression))
                        {
                            _current_calc_exp.Calc = new StringCalcExpression();
                        }
                    }
                    if (type_t == typeof(bool))
                    {
                        if (_current_calc_exp.Calc == null || _current_calc_exp.Calc.GetType() != typeof(BooleanCalcExpression))
                        {
                            _current_calc_exp.Calc = new BooleanCalcExpression();
                        }
                    }
                    if (type_t == typeof(int))
                    {
                        if (_current_calc_exp.Calc == null || _current_calc_exp.Calc.GetType() != typeof(IntegerCalcExpression))
                        {
                            _current_calc_exp.Calc = new IntegerCalcExpression();
                        }
                    }
                    if (type_t == typeof(long))
                    {
                        if (_current_calc_exp.Calc == null || _current_calc_exp.Calc.GetType() != typeof(LongCalcExpression))
                        {
                            _current_calc_exp.Calc = new LongCalcExpression();
                        }
                    }
                    if (type_t == typeof(float))
                    {
                        if (_current_calc_exp.Calc == null || _current_calc_exp.Calc.GetType() != typeof(FloatCalcExpression))
                        {
                            _current_calc_exp.Calc = new FloatCalcExpression();
                        }
                    }
                    if (type_t == typeof(double))
                    {
                        if (_current_calc_exp.Calc == null || _current_calc_exp.Calc.GetType() != typeof(DoubleCalcExpression))
                        {
                            _current_calc_exp.Calc = new DoubleCalcExpression();
                        }
                    }
                    if (type_t == typeof(DateTime))
                    {
                        if (_current_calc_exp.Calc == null || _current_calc_exp.Calc.GetType() != typeof(DateTimeCalcExpression))
                        {
                            _current_calc_exp.Calc = new DateTimeCalcExpression();
                        }
                    }

                    // The name follows the choice whether or not Calc was replaced.
                    _current_calc_exp.VarName = var_name;
                }
            }
            // Swaps in the editor of the possibly new Calc; when reached from inside ResetControl
            // the guard makes this call return immediately.
            ResetControl();
        }

        private void cmbLogicNext_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ConditionExpression == null)
            {
                return;
            }
            // Unboxing cast: every item of cmbLogicNext must be an ELogicOperarions value, or this
            // throws.
            ConditionExpression.NextOperation = (ELogicOperarions)cmbLogicNext.SelectedItem;
        }

        private void udMove_SelectedItemChanged(object sender, EventArgs e)
        {

        }
    }
}
