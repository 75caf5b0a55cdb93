/*
 * Dialog that edits the variable table of a condition: the constructor fills a grid with one row
 * per entry, holding the name and the type name, and OK rebuilds the entries from the grid. The
 * type column offers only the names of VarTypes, and a row's type is found back by matching that
 * name. Cancel closes the dialog and leaves the table unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Solrovan.Base;
using Solrovan.Serialization;

namespace Solrovan.Conditions
{
    /// <summary>
    /// //# Таблица переменных: имя и тип каждой переменной условия. OK переписывает переданный
    /// словарь на месте.
    /// </summary>
    public class frmVarTable : Form
    {
        /// <summary>
        /// The types a condition can compare, as CalcExpressionSet maps them.
        /// </summary>
        internal static readonly Type[] VarTypes = { typeof(string), typeof(bool), typeof(int), typeof(long), typeof(float), typeof(double), typeof(DateTime) };

        private SerDictionary<string, VariableDescription> table;
        private DataGridView grdVars;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewComboBoxColumn colType;
        private Button btnOK;
        private Button btnCancel;

        public frmVarTable(SerDictionary<string, VariableDescription> table)
        {
            this.table = table;
            InitializeComponent();
            foreach (KeyValuePair<string, VariableDescription> var in table)
                grdVars.Rows.Add(var.Key, var.Value.Type == null ? null : var.Value.Type.Name);
        }

        private void InitializeComponent()
        {
            grdVars = new DataGridView();
            colName = new DataGridViewTextBoxColumn();
            colType = new DataGridViewComboBoxColumn();
            btnOK = new Button();
            btnCancel = new Button();

            colName.HeaderText = Localization.Getting.EO("Name", "Имя");
            colName.Width = 180;
            colType.HeaderText = Localization.Getting.EO("Type", "Тип");
            colType.Width = 120;
            foreach (Type t in VarTypes)
                colType.Items.Add(t.Name);

            grdVars.Columns.Add(colName);
            grdVars.Columns.Add(colType);
            grdVars.Location = new Point(8, 8);
            grdVars.Size = new Size(344, 220);
            grdVars.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            btnOK.Text = "OK";
            btnOK.Location = new Point(196, 236);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Click += new EventHandler(btnOK_Click);

            btnCancel.Text = Localization.Getting.EO("Cancel", "Отмена");
            btnCancel.Location = new Point(277, 236);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.DialogResult = DialogResult.Cancel;

            ClientSize = new Size(360, 268);
            Controls.Add(grdVars);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            Text = Localization.Getting.EO("Variables", "Переменные");
        }

        /// <summary>
        /// Rows without a name or a type are left out; a name kept from before keeps its display
        /// name.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            var result = new SerDictionary<string, VariableDescription>();
            foreach (DataGridViewRow row in grdVars.Rows)
            {
                string name = row.Cells[0].Value as string;
                string type_name = row.Cells[1].Value as string;
                // Gives null when the cell is empty or holds a name not in VarTypes, so such a row
                // is skipped below.
                Type type = Array.Find(VarTypes, t => t.Name == type_name);
                // A name already taken by an earlier row is skipped, so with two rows named "x"
                // the first row's type wins.
                if (string.IsNullOrEmpty(name) || type == null || result.ContainsKey(name))
                    continue;
                // The display name is read from the old table here, before the table is cleared
                // below; a new name shows as itself.
                string display = table.ContainsKey(name) ? table[name].DisplayName : name;
                result.Add(name, new VariableDescription(type, display));
            }
            table.Clear();
            foreach (KeyValuePair<string, VariableDescription> var in result)
                table.Add(var.Key, var.Value);
            DialogResult = DialogResult.OK;
        }
    }
}
