using System;
using System.Drawing;
using System.Windows.Forms;
using Solrovan.Base;
using Solrovan.Serialization;

namespace Solrovan.Conditions
{
    /// <summary>
    /// Base of a row of the condition editor: one node of a group, its move and remove buttons and
    /// the operator that joins it to the next row. The derived designers place the buttons and the
    /// operator list; the rows of one group sit in the order of the group's nodes.
    /// </summary>
    public class ViewElement : UserControl
    {
        protected ConditionItem condition_item;
        protected SerDictionary<string, VariableDescription> varTypesTable;

        protected Button btnUp;
        protected Button btnDown;
        protected Button btnRemove;
        protected ComboBox cmbLogicNext;

        public ViewElement()
        {
            btnUp = new Button();
            btnUp.Name = "btnUp";
            btnUp.Location = new Point(0, 0);
            btnUp.Size = new Size(25, 12);
            btnUp.Text = "\u25B2";
            btnUp.Font = new Font(FontFamily.GenericSansSerif, 5F);
            btnUp.Click += new EventHandler(btnUp_Click);

            btnDown = new Button();
            btnDown.Name = "btnDown";
            btnDown.Location = new Point(0, 12);
            btnDown.Size = new Size(25, 12);
            btnDown.Text = "\u25BC";
            btnDown.Font = new Font(FontFamily.GenericSansSerif, 5F);
            btnDown.Click += new EventHandler(btnDown_Click);

            btnRemove = new Button();
            btnRemove.Name = "btnRemove";
            btnRemove.Location = new Point(26, 0);
            btnRemove.Size = new Size(25, 23);
            btnRemove.Text = "X";
            btnRemove.Click += new EventHandler(btnRemove_Click);

            cmbLogicNext = new ComboBox();
            cmbLogicNext.Name = "cmbLogicNext";
            cmbLogicNext.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbLogicNext.Size = new Size(54, 21);
            cmbLogicNext.Items.AddRange(new object[] { ELogicOperarions.None, ELogicOperarions.And, ELogicOperarions.Or });
            cmbLogicNext.SelectedIndexChanged += new EventHandler(cmbLogicNext_Changed);
        }

        /// <summary>
        /// Словарь типов переменных
        /// </summary>
        public virtual SerDictionary<string, VariableDescription> VarTypesTable
        {
            get { return varTypesTable; }
            set { varTypesTable = value; }
        }

        /// <summary>
        /// Up only below the first row, down only above the last; the last row joins nothing, so
        /// its operator is None and cannot be chosen. Shows the node's operator.
        /// </summary>
        public virtual void UpdateEnabled()
        {
            int index = -1, count = 0;
            if (condition_item != null && condition_item.Parent != null)
            {
                index = condition_item.Parent.Nodes.IndexOf(condition_item);
                count = condition_item.Parent.Nodes.Count;
            }
            btnUp.Enabled = index > 0;
            btnDown.Enabled = index >= 0 && index < count - 1;
            cmbLogicNext.Enabled = index >= 0 && index < count - 1;
            if (index < 0)
                return;
            if (index == count - 1)
                condition_item.NextOperation = ELogicOperarions.None;
            cmbLogicNext.SelectedItem = condition_item.NextOperation;
        }

        private void cmbLogicNext_Changed(object sender, EventArgs e)
        {
            if (condition_item == null || cmbLogicNext.SelectedItem == null)
                return;
            condition_item.NextOperation = (ELogicOperarions)cmbLogicNext.SelectedItem;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveRow(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveRow(1);
        }

        /// <summary>
        /// Moves the node in its group and the row in its container by the same step.
        /// </summary>
        private void MoveRow(int step)
        {
            if (condition_item == null || condition_item.Parent == null || Parent == null)
                return;
            var nodes = condition_item.Parent.Nodes;
            int index = nodes.IndexOf(condition_item);
            if (index < 0 || index + step < 0 || index + step >= nodes.Count)
                return;
            nodes.RemoveAt(index);
            nodes.Insert(index + step, condition_item);
            Control owner = Parent;
            owner.Controls.SetChildIndex(this, owner.Controls.GetChildIndex(this) + step);
            RefreshRows(owner);
        }

        /// <summary>
        /// Removes the node from its group and the row from its container, which shrinks by the
        /// row's height.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (condition_item == null || condition_item.Parent == null || Parent == null)
                return;
            condition_item.Parent.Nodes.Remove(condition_item);
            condition_item.Parent = null;
            Control owner = Parent;
            owner.Controls.Remove(this);
            ViewElement editor = owner.Parent as ViewElement;
            if (editor != null)
                editor.Height -= Height;
            RefreshRows(owner);
            Dispose();
        }

        /// <summary>
        /// Puts the rows of a table in the order of its controls and refreshes their buttons.
        /// </summary>
        private static void RefreshRows(Control owner)
        {
            TableLayoutPanel table = owner as TableLayoutPanel;
            for (int i = 0; i < owner.Controls.Count; i++)
            {
                if (table != null)
                    table.SetRow(owner.Controls[i], i);
                ViewElement row = owner.Controls[i] as ViewElement;
                if (row != null)
                    row.UpdateEnabled();
            }
        }
    }
}
