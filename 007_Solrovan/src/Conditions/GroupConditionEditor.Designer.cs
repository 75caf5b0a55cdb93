using System.Windows.Forms;
namespace Solrovan.Conditions
{ partial class GroupConditionEditor
  { /// <summary> 
    /// Требуется переменная конструктора.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    /// <summary> 
    /// Освободить все используемые ресурсы.
    /// </summary>
    /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
    protected override void Dispose(bool disposing)
    { if (disposing && (components != null))
      { components.Dispose(); }
      base.Dispose(disposing);
    }
    
    #region Код, автоматически созданный конструктором компонентов

    /// <summary> 
    /// Требуемый метод для поддержки конструктора - не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    private void InitializeComponent()
    { System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupConditionEditor));
      this.tlpControls = new System.Windows.Forms.TableLayoutPanel();
      this.panButtons = new System.Windows.Forms.Panel();
      this.btnVarTable = new System.Windows.Forms.Button();
      this.btnAddGroup = new System.Windows.Forms.Button();
      this.btnAddExpression = new System.Windows.Forms.Button();
      this.panOperator = new System.Windows.Forms.Panel();
      this.panButtons.SuspendLayout();
      this.panOperator.SuspendLayout();
      this.SuspendLayout();
      // btnRemove
      // 
      this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnRemove.Location = new System.Drawing.Point(419, 0);
      // 
      // btnDown
      // 
      this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnDown.Location = new System.Drawing.Point(393, 12);
      // 
      // btnUp
      // 
      this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnUp.Location = new System.Drawing.Point(393, 0);
      // 
      // cmbLogicNext
      // 
      this.cmbLogicNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.cmbLogicNext.Location = new System.Drawing.Point(373, 3);
      // 
      // tlpControls
      // 
      this.tlpControls.ColumnCount = 1;
      this.tlpControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpControls.Dock = System.Windows.Forms.DockStyle.Top;
      this.tlpControls.Location = new System.Drawing.Point(0, 24);
      this.tlpControls.Name = "tlpControls";
      this.tlpControls.RowCount = 1;
      this.tlpControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tlpControls.Size = new System.Drawing.Size(445, 24);
      this.tlpControls.TabIndex = 0;
      // 
      // panButtons
      // 
      this.panButtons.BackColor = System.Drawing.SystemColors.ControlLight;
      this.panButtons.Controls.Add(this.btnVarTable);
      this.panButtons.Controls.Add(this.btnAddGroup);
      this.panButtons.Controls.Add(this.btnAddExpression);
      this.panButtons.Controls.Add(this.btnDown);
      this.panButtons.Controls.Add(this.btnUp);
      this.panButtons.Controls.Add(this.btnRemove);
      this.panButtons.Dock = System.Windows.Forms.DockStyle.Top;
      this.panButtons.Location = new System.Drawing.Point(0, 0);
      this.panButtons.Name = "panButtons";
      this.panButtons.Size = new System.Drawing.Size(445, 24);
      this.panButtons.TabIndex = 3;
      this.panButtons.Controls.SetChildIndex(this.btnRemove, 0);
      this.panButtons.Controls.SetChildIndex(this.btnUp, 0);
      this.panButtons.Controls.SetChildIndex(this.btnDown, 0);
      this.panButtons.Controls.SetChildIndex(this.btnAddExpression, 0);
      this.panButtons.Controls.SetChildIndex(this.btnAddGroup, 0);
      this.panButtons.Controls.SetChildIndex(this.btnVarTable, 0);
      // 
      // btnVarTable
      // 
      this.btnVarTable.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.btnVarTable.Image = ((System.Drawing.Image)(resources.GetObject("btnVarTable.Image")));
      this.btnVarTable.Location = new System.Drawing.Point(52, 0);
      this.btnVarTable.Name = "btnVarTable";
      this.btnVarTable.Size = new System.Drawing.Size(25, 23);
      this.btnVarTable.TabIndex = 6;
      this.btnVarTable.UseVisualStyleBackColor = true;
      this.btnVarTable.Visible = false;
      this.btnVarTable.Click += new System.EventHandler(this.btnVarTable_Click);
      // 
      // btnAddGroup
      // 
      this.btnAddGroup.Enabled = false;
      this.btnAddGroup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.btnAddGroup.Image = ((System.Drawing.Image)(resources.GetObject("btnAddGroup.Image")));
      this.btnAddGroup.Location = new System.Drawing.Point(26, 0);
      this.btnAddGroup.Name = "btnAddGroup";
      this.btnAddGroup.Size = new System.Drawing.Size(25, 23);
      this.btnAddGroup.TabIndex = 5;
      this.btnAddGroup.UseVisualStyleBackColor = true;
      this.btnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
      // 
      // btnAddExpression
      // 
      this.btnAddExpression.Enabled = false;
      this.btnAddExpression.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.btnAddExpression.Image = ((System.Drawing.Image)(resources.GetObject("btnAddExpression.Image")));
      this.btnAddExpression.Location = new System.Drawing.Point(0, 0);
      this.btnAddExpression.Name = "btnAddExpression";
      this.btnAddExpression.Size = new System.Drawing.Size(25, 23);
      this.btnAddExpression.TabIndex = 4;
      this.btnAddExpression.UseVisualStyleBackColor = true;
      this.btnAddExpression.Click += new System.EventHandler(this.btnAddExpression_Click);
      // 
      // panOperator
      // 
      this.panOperator.Controls.Add(this.cmbLogicNext);
      this.panOperator.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panOperator.Location = new System.Drawing.Point(0, 48);
      this.panOperator.Name = "panOperator";
      this.panOperator.Size = new System.Drawing.Size(445, 27);
      this.panOperator.TabIndex = 5;
      // 
      // GroupConditionEditor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoScroll = true;
      this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.Controls.Add(this.panOperator);
      this.Controls.Add(this.tlpControls);
      this.Controls.Add(this.panButtons);
      this.Name = "GroupConditionEditor";
      this.Size = new System.Drawing.Size(445, 75);
      this.panButtons.ResumeLayout(false);
      this.panOperator.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion

    private TableLayoutPanel tlpControls;
    private Panel panButtons;
    private Button btnAddGroup;
    private Button btnAddExpression;
    private Panel panOperator;
    private Button btnVarTable;
    }
}
