/*
 * Shows a ConditionGroup as rows in a one-column table, using a CalcExpressionSet for each
 * expression and a nested GroupConditionEditor for each subgroup. Assigning Group switches between
 * root and nested mode and rebuilds every row. The control's height is adjusted by hand whenever
 * rows are added or cleared. The add buttons add a node to the model first and then add its row.
 * VarTypesTable must be set before a non-null Group is assigned, because rebuilding throws without
 * it.
 */
using System;
using System.Windows.Forms;

using System.Drawing;

using Solrovan;
using Solrovan.Base;
using Solrovan.Serialization;

namespace Solrovan.Conditions
{
  /// <summary>
  /// //# Редактор группы условий: выражения и вложенные группы объекта ConditionGroup
  /// </summary>
  public partial class GroupConditionEditor : ViewElement
    { private bool _root;

      /// <summary>
      /// Heights are subtracted before Clear, because the rows and their heights are gone
      /// afterwards.
      /// </summary>
      public void ClearAll()
      { // The editor shrinks by each row's height, as it does when a row is removed.
        foreach (Control row in tlpControls.Controls)
          { this.Height -= row.Height;
          }
        tlpControls.Controls.Clear();
      }

      public CalcExpressionSet AddExpression(ConditionExpression cexpitem)
        { var cip = new CalcExpressionSet(varTypesTable,cexpitem);
          cip.Size = new System.Drawing.Size(450,30);
          // The new row index equals the current row count, so each row is appended at the bottom.
          tlpControls.Controls.Add(cip,0,tlpControls.Controls.Count);
          this.Height += 30;
          cip.UpdateEnabled();
          return cip;
        }
      public GroupConditionEditor AddSubgroup(ConditionGroup citem)
        { var cge = new GroupConditionEditor();
          // The shared table is passed on before Group is set, because the Group setter rebuilds
          // rows and throws if the table is null.
          cge.VarTypesTable = this.VarTypesTable;
          cge.Group = citem;
          tlpControls.Controls.Add(cge,0,tlpControls.Controls.Count);
          // The child's height is added after its Group is set, so it already includes the child's
          // own rows.
          this.Height += cge.Height;
          cge.UpdateEnabled();
          return cge;
        }
      /// <summary>
      /// Adding is enabled only when a group is present. The old rows are cleared even when Group
      /// is null, so the editor then shows nothing.
      /// </summary>
      private void RefreshData()
        { btnAddExpression.Enabled = Group!=null;
          btnAddGroup.Enabled = Group!=null;
          ClearAll();
          if (Group==null) {return;}
          if (VarTypesTable==null)
            { throw new Exception("VarTypesTable property do not be set!");
            }
          int icur=0;
          // Nodes that are neither expressions nor groups get no row.
          foreach (ConditionItem item in Group.Nodes)
            { if (item is ConditionExpression)
                 { AddExpression(item as ConditionExpression);
                 }
              if (item is ConditionGroup)
                 { AddSubgroup(item as ConditionGroup);
                 }
              icur++;
            }
        }

      /// <summary>
      /// //# Конструктор по умолчанию. Элемент управления не устанавливает самостоятельно VarTypesTable
      /// </summary>

      public GroupConditionEditor()
       : base()
        {
          InitializeComponent();
          // Root is set after InitializeComponent because its setter changes buttons that the
          // designer creates.
          this.Root = true;
          tlpControls.AutoSize=true;
        }

      /// <summary>
      /// Refreshes the row just above the given one so it can update its state now that a row
      /// follows it. Nothing happens for the first row or for a row that is not found (index 0 or
      /// -1).
      /// </summary>
      private void UpdatePrevious(ViewElement item)
        { int indexpred = tlpControls.Controls.IndexOf(item);
          if (indexpred<=0) {return;}
          (tlpControls.Controls[indexpred-1] as ViewElement).UpdateEnabled();
        }

      private void btnAddExpression_Click(object sender, EventArgs e)
        { var ce = new ConditionExpression();
          Group.Add(ce);
          var cexp = AddExpression(ce);
          UpdatePrevious(cexp);
        }
      private void btnAddGroup_Click(object sender, EventArgs e)
        { var cge = new ConditionGroup();
          Group.Add(cge);
          var gce = AddSubgroup(cge);
          UpdatePrevious(gce);
        }

      // + 10.02.2014
      private bool Root
        { get {return _root;}
          // Root mode shows the variable-table button and hides the move and remove buttons. In
          // root mode the logic operator is reset to None and hidden.
          set {
                _root = value;
                btnVarTable.Visible = _root;
                btnUp.Visible = !_root;
                btnDown.Visible = !_root;
                btnRemove.Visible = !_root;

                // Операторы
                if (!_root)
                  { cmbLogicNext.Visible=true; }
                else
                 { cmbLogicNext.SelectedItem = ELogicOperarions.None;
                   cmbLogicNext.Visible=false;

                 }
              }
        }

      // + 10.02.2014
      public ConditionGroup Group
        { get {return condition_item as ConditionGroup;}
          // The same-reference check avoids rebuilding all rows when the same group is assigned
          // again.
          set { if (condition_item==value) {return;}
                condition_item = value;
                // The editor counts as root when there is no group or the group has no Parent.
                this.Root = condition_item==null || condition_item.Parent==null;
                RefreshData();
              }
        }

      public bool VarTableEnabled
        { get {return btnVarTable.Enabled;}
          set {btnVarTable.Enabled=value;}
        }

      /// <summary>
      /// Creates an empty variable table on first use so the dialog always gets one to edit.
      /// </summary>
      private void btnVarTable_Click(object sender, EventArgs e)
        { if (VarTypesTable==null)
             { VarTypesTable = new SerDictionary<string,VariableDescription>();
              }
          var frm = new frmVarTable(this.VarTypesTable);
          if (frm.ShowDialog()==DialogResult.OK)
            { if (Group==null) {Group = new ConditionGroup();}
              // After OK the rows are rebuilt, creating an empty group first if none was set.
              RefreshData();
            }
          frm.Dispose();
        }

    }
}
