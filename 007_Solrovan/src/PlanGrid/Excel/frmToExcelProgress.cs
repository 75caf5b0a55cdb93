/*
 * Small topmost window that shows the progress of an export to Excel: a status label and two
 * progress bars whose values are clamped, all set by the export through properties. The cancel
 * button only records the request in a volatile flag, disables itself and shows a canceling note.
 * The export reads IsCanceling and decides when to stop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Solrovan.PlanGrid.Excel
{
    /// <summary>
    /// Progress of the export to Excel: the days done (first bar) and the lines of the current day
    /// (second bar). Cancel only raises IsCanceling; the export stops at its next check.
    /// </summary>
    public class frmToExcelProgress : Form
    {
        private Label lblInfo;
        private ProgressBar pbProgress1;
        private ProgressBar pbProgress2;
        private Button btnCancel;
        /// <summary>
        /// Volatile because the UI thread writes it on Cancel while the export's worker thread
        /// reads it, so the worker sees the change without a lock.
        /// </summary>
        private volatile bool isCanceling = false;

        public frmToExcelProgress()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblInfo = new Label();
            pbProgress1 = new ProgressBar();
            pbProgress2 = new ProgressBar();
            btnCancel = new Button();

            lblInfo.Location = new Point(12, 9);
            lblInfo.Size = new Size(336, 20);
            pbProgress1.Location = new Point(12, 32);
            pbProgress1.Size = new Size(336, 18);
            pbProgress2.Location = new Point(12, 56);
            pbProgress2.Size = new Size(336, 18);
            btnCancel.Location = new Point(273, 82);
            btnCancel.Text = Localization.Getting.EO("Cancel", "Отмена");
            btnCancel.Click += new EventHandler(btnCancel_Click);

            ClientSize = new Size(360, 114);
            Controls.Add(lblInfo);
            Controls.Add(pbProgress1);
            Controls.Add(pbProgress2);
            Controls.Add(btnCancel);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            Text = Localization.Getting.EO("Export to MS Excel", "Экспорт в MS Excel");
        }

        public string Info
        {
            get { return lblInfo.Text; }
            set { lblInfo.Text = value; }
        }

        public int MaxProgress1
        {
            get { return pbProgress1.Maximum; }
            set { pbProgress1.Maximum = value; }
        }

        public int Progress1
        {
            get { return pbProgress1.Value; }
            // ProgressBar throws on a value outside Minimum..Maximum, so the value is clamped
            // first: with Maximum 10 and the default Minimum 0, a value of 12 shows as 10 and -1
            // shows as 0.
            set { pbProgress1.Value = Math.Min(Math.Max(value, pbProgress1.Minimum), pbProgress1.Maximum); }
        }

        public int MaxProgress2
        {
            get { return pbProgress2.Maximum; }
            set { pbProgress2.Maximum = value; }
        }

        public int Progress2
        {
            get { return pbProgress2.Value; }
            set { pbProgress2.Value = Math.Min(Math.Max(value, pbProgress2.Minimum), pbProgress2.Maximum); }
        }

        /// <summary>Read from the export's worker thread.</summary>
        public bool IsCanceling
        {
            get { return isCanceling; }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            isCanceling = true;
            btnCancel.Enabled = false;
            Info = Localization.Getting.EO("Canceling...", "Отмена...");
        }
    }
}
