using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace Solrovan.Report
{
    /// <summary>
    /// Base of the report preview forms: the table to show and a report viewer filling the form.
    /// </summary>
    public class frmReportPreview : Form
    {
        protected System.Data.DataTable _table;
        protected ReportViewer reportViewer;

        public frmReportPreview()
        {
            reportViewer = new ReportViewer();
            reportViewer.Name = "reportViewer";
            reportViewer.Dock = DockStyle.Fill;
            Controls.Add(reportViewer);
        }
    }
}
