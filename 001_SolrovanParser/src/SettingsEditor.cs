/*
 * A WinForms user control that edits a working copy of a log analyser settings object: assigning
 * Source builds the copy in Data, and the controls write only into that copy, never into Source.
 * One multiline text box edits four expressions in turn. The combo index (0 exclude, 1 error, 2
 * warning, 3 information) picks which field the box shows and which field its edits go to. Loading
 * the box from a field fires TextChanged, which writes the same text back into that field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Solrovan.Parser
{
	public class SettingsEditor : UserControl
	{
		private LogAnalyserSettings source;
		private Button btnSetLogPath;
		private Label lblLogPath;
		private TextBox txtLogPath;
		private GroupBox grbExpressions;
		private Button btnForDefault;
		private TextBox txtExpression;
		private ComboBox cmbExpressionType;
		private Container components = null;

		public LogAnalyserSettings Source
		{
			get
			{
				return source;
			}
			set
			{
				// Assigning the same instance again does nothing, so edits already held in Data
				// are kept. A null clears Data and leaves the controls showing what they had.
				if (source == value)
					return;

				source = value;
				if (source == null)
				{
					data = null;
					return;
				}

				data = new LogAnalyserSettings();
				data.LogFilesDirectory = source.LogFilesDirectory;
				data.ExcludeExpression = source.ExcludeExpression;
				data.ErrorExpression = source.ErrorExpression;
				data.WarningExpression = source.WarningExpression;
				// A null information expression is stored as an empty string; the other
				// expressions are copied as they are.
				if (source.InformationExpression == null)
					data.InformationExpression = string.Empty;
				else
					data.InformationExpression = source.InformationExpression;

				// Selecting the first entry shows the exclude rule in the text box. When the combo
				// is already there, no SelectedIndexChanged comes, so the handler is called here.
				cmbExpressionType.SelectedIndex = 0;
				cmbExpressionType_SelectedIndexChanged(this, EventArgs.Empty);
				// Setting this text fires txtLogPath_TextChanged, which writes the same value back
				// into Data.
				txtLogPath.Text = data.LogFilesDirectory;
			}
		}

		private LogAnalyserSettings data;
		public LogAnalyserSettings Data
		{
			get
			{
				return data;
			}
		}

		public SettingsEditor()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.grbExpressions = new System.Windows.Forms.GroupBox();
			this.btnForDefault = new System.Windows.Forms.Button();
			this.txtExpression = new System.Windows.Forms.TextBox();
			this.cmbExpressionType = new System.Windows.Forms.ComboBox();
			this.btnSetLogPath = new System.Windows.Forms.Button();
			this.lblLogPath = new System.Windows.Forms.Label();
			this.txtLogPath = new System.Windows.Forms.TextBox();
			this.grbExpressions.SuspendLayout();
			this.SuspendLayout();
			// 
			// grbExpressions
			// 
			this.grbExpressions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grbExpressions.Controls.Add(this.btnForDefault);
			this.grbExpressions.Controls.Add(this.txtExpression);
			this.grbExpressions.Controls.Add(this.cmbExpressionType);
			this.grbExpressions.Location = new System.Drawing.Point(0, 32);
			this.grbExpressions.Name = "grbExpressions";
			this.grbExpressions.Size = new System.Drawing.Size(774, 332);
			this.grbExpressions.TabIndex = 7;
			this.grbExpressions.TabStop = false;
			this.grbExpressions.Text = "Expressions";
			// 
			// btnForDefault
			// 
			this.btnForDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnForDefault.Location = new System.Drawing.Point(693, 17);
			this.btnForDefault.Name = "btnForDefault";
			this.btnForDefault.Size = new System.Drawing.Size(75, 23);
			this.btnForDefault.TabIndex = 3;
			this.btnForDefault.Text = "For default";
			this.btnForDefault.UseVisualStyleBackColor = true;
			this.btnForDefault.Click += new System.EventHandler(this.btnForDefault_Click);
			// 
			// txtExpression
			// 
			this.txtExpression.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtExpression.Location = new System.Drawing.Point(6, 46);
			this.txtExpression.Multiline = true;
			this.txtExpression.Name = "txtExpression";
			this.txtExpression.Size = new System.Drawing.Size(762, 280);
			this.txtExpression.TabIndex = 4;
			this.txtExpression.TextChanged += new System.EventHandler(this.txtExpression_TextChanged);
			// 
			// cmbExpressionType
			// 
			this.cmbExpressionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbExpressionType.FormattingEnabled = true;
			this.cmbExpressionType.Items.AddRange(new object[] {
				"Exclude",
				"Error",
				"Warning",
				"Information"});
			this.cmbExpressionType.Location = new System.Drawing.Point(6, 19);
			this.cmbExpressionType.Name = "cmbExpressionType";
			this.cmbExpressionType.Size = new System.Drawing.Size(202, 21);
			this.cmbExpressionType.TabIndex = 2;
			this.cmbExpressionType.SelectedIndexChanged += new System.EventHandler(this.cmbExpressionType_SelectedIndexChanged);
			// 
			// btnSetLogPath
			// 
			this.btnSetLogPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSetLogPath.Location = new System.Drawing.Point(737, 3);
			this.btnSetLogPath.Name = "btnSetLogPath";
			this.btnSetLogPath.Size = new System.Drawing.Size(31, 23);
			this.btnSetLogPath.TabIndex = 8;
			this.btnSetLogPath.Text = "...";
			this.btnSetLogPath.UseVisualStyleBackColor = true;
			this.btnSetLogPath.Click += new System.EventHandler(this.btnSetLogPath_Click);
			// 
			// lblLogPath
			// 
			this.lblLogPath.AutoSize = true;
			this.lblLogPath.Location = new System.Drawing.Point(3, 8);
			this.lblLogPath.Name = "lblLogPath";
			this.lblLogPath.Size = new System.Drawing.Size(92, 13);
			this.lblLogPath.TabIndex = 10;
			this.lblLogPath.Text = "Log files directory:";
			// 
			// txtLogPath
			// 
			this.txtLogPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtLogPath.Location = new System.Drawing.Point(124, 5);
			this.txtLogPath.Name = "txtLogPath";
			this.txtLogPath.Size = new System.Drawing.Size(607, 20);
			this.txtLogPath.TabIndex = 9;
			this.txtLogPath.TextChanged += new System.EventHandler(this.txtLogPath_TextChanged);
			this.txtLogPath.Leave += new System.EventHandler(this.txtLogPath_Leave);
			// 
			// SettingsEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnSetLogPath);
			this.Controls.Add(this.lblLogPath);
			this.Controls.Add(this.txtLogPath);
			this.Controls.Add(this.grbExpressions);
			this.Name = "SettingsEditor";
			this.Size = new System.Drawing.Size(774, 364);
			this.grbExpressions.ResumeLayout(false);
			this.grbExpressions.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void btnForDefault_Click(object sender, EventArgs e)
		{
			if (data == null)
				return;

			// No leaves Data unchanged; Yes overwrites all four expressions but not the log
			// directory.
			if (MessageBox.Show(this, "Set the logical conditions by default?", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				return;

			data.ExcludeExpression = Constants.SETTING_EXCLUDE_EXP_DEFAULT;
			data.ErrorExpression = Constants.SETTING_ERROR_EXP_DEFAULT;
			data.WarningExpression = Constants.SETTING_WARNING_EXP_DEFAULT;
			data.InformationExpression = Constants.SETTING_INFORMATION_EXP_DEFAULT;

			// The box is reloaded so it shows the new default for the selected type.
			if (cmbExpressionType.SelectedIndex != -1)
				cmbExpressionType_SelectedIndexChanged(sender, e);
		}

		private void txtExpression_TextChanged(object sender, EventArgs e)
		{
			if (data == null)
				return;

			// An index outside 0 to 3, such as -1 when nothing is selected, stores nothing.
			switch (cmbExpressionType.SelectedIndex)
			{
				case 0:
					data.ExcludeExpression = txtExpression.Text;
					break;
				case 1:
					data.ErrorExpression = txtExpression.Text;
					break;
				case 2:
					data.WarningExpression = txtExpression.Text;
					break;
				case 3:
					data.InformationExpression = txtExpression.Text;
					break;
			}
		}

		private void txtLogPath_TextChanged(object sender, EventArgs e)
		{
			if (data == null)
				return;

			data.LogFilesDirectory = txtLogPath.Text;
		}

		private void cmbExpressionType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (data == null)
				return;

			switch (cmbExpressionType.SelectedIndex)
			{
				case 0:
					txtExpression.Text = data.ExcludeExpression;
					break;
				case 1:
					txtExpression.Text = data.ErrorExpression;
					break;
				case 2:
					txtExpression.Text = data.WarningExpression;
					break;
				case 3:
					txtExpression.Text = data.InformationExpression;
					break;
				// The emptied box is not stored, because txtExpression_TextChanged ignores this
				// index.
				default:
					txtExpression.Text = string.Empty;
					break;
			}
		}

		private void btnSetLogPath_Click(object sender, EventArgs e)
		{
			FolderBrowserDialog dlg = null;
			dlg = new FolderBrowserDialog();
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				txtLogPath.Text = dlg.SelectedPath;				
			}
			dlg.Dispose();
		}

		private void txtLogPath_Leave(object sender, EventArgs e)
		{
			string path = null;

			path = txtLogPath.Text.Trim();

			// A blank entry gets no warning. The warning for a missing directory does not undo the
			// text that txtLogPath_TextChanged already stored in Data.
			if (path != string.Empty && !System.IO.Directory.Exists(path))
			{
				MessageBox.Show(this, "Selected directory not found!", "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else if (data != null)
			{
				// Stores the untrimmed text, the same value TextChanged already stored.
				data.LogFilesDirectory = txtLogPath.Text;
			}
		}
	}
}
