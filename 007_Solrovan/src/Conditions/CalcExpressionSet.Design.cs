/*
 * Lays out the expression row as one table row of four columns: the variable list at 28%, an empty
 * 72% column, then two 60-pixel columns holding the next-operation list and the button panel.
 * Dispose also releases the designer container.
 */
namespace Solrovan.Conditions
{
    partial class CalcExpressionSet
    {
        /// <summary> 
        /// Арматура требуемая для конструктора
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Используемые ресурсы должны быть очищены
        /// </summary>
        /// <param name="disposing">истина, если управляемый ресурс должен быть удален; иначе ложь.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.cmbVariables = new System.Windows.Forms.ComboBox();
            this.panButtons = new System.Windows.Forms.Panel();
            this.tblMain.SuspendLayout();
            this.panButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbLogicNext
            // 
            this.cmbLogicNext.Location = new System.Drawing.Point(392, 3);
            this.cmbLogicNext.Size = new System.Drawing.Size(54, 21);
            this.cmbLogicNext.SelectedIndexChanged += new System.EventHandler(this.cmbLogicNext_SelectedIndexChanged);
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 4;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 28F));
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 72F));
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblMain.Controls.Add(this.cmbVariables, 0, 0);
            this.tblMain.Controls.Add(this.cmbLogicNext, 2, 0);
            this.tblMain.Controls.Add(this.panButtons, 3, 0);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 1;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Size = new System.Drawing.Size(510, 30);
            this.tblMain.TabIndex = 0;
            this.tblMain.Controls.SetChildIndex(this.panButtons, 0);
            this.tblMain.Controls.SetChildIndex(this.cmbLogicNext, 0);
            this.tblMain.Controls.SetChildIndex(this.cmbVariables, 0);
            // 
            // cmbVariables
            // 
            this.cmbVariables.Dock = System.Windows.Forms.DockStyle.Top;
            this.cmbVariables.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVariables.FormattingEnabled = true;
            this.cmbVariables.Location = new System.Drawing.Point(3, 3);
            this.cmbVariables.Name = "cmbVariables";
            this.cmbVariables.Size = new System.Drawing.Size(103, 21);
            this.cmbVariables.TabIndex = 0;
            this.cmbVariables.SelectedIndexChanged += new System.EventHandler(this.cmbVariables_SelectedIndexChanged);
            // 
            // panButtons
            // 
            this.panButtons.Controls.Add(this.btnDown);
            this.panButtons.Controls.Add(this.btnUp);
            this.panButtons.Controls.Add(this.btnRemove);
            this.panButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panButtons.Location = new System.Drawing.Point(452, 3);
            this.panButtons.Name = "panButtons";
            this.panButtons.Size = new System.Drawing.Size(55, 24);
            this.panButtons.TabIndex = 2;
            // 
            // CalcExpressionSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblMain);
            this.Name = "CalcExpressionSet";
            this.Size = new System.Drawing.Size(510, 30);
            this.tblMain.ResumeLayout(false);
            this.panButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.ComboBox cmbVariables;
        private System.Windows.Forms.Panel panButtons;

    }
}
