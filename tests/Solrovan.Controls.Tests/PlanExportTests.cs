/*
 * Runs the whole-plan Excel export end to end on a shown form. A WinForms timer answers the save
 * dialog, and the test pumps messages until the progress form closes. The written file is then
 * read back as an XML spreadsheet with one worksheet per plan day. The plan comes from
 * PlanTests.Load, so the sheet names and cell text match the single-day export checked there.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Solrovan.PlanGrid.Excel;
using Solrovan.PlanGrid.RetranslationPlanGrid;
using Xunit;

namespace Solrovan.Controls.Tests
{
    /// <summary>The whole-plan export: save dialog, progress form, worker thread; runs under Xvfb.</summary>
    public class PlanExportTests
    {
        /// <summary>
        /// Answers Mono's save dialog with the given path, as a user typing it and pressing Save.
        /// </summary>
        static bool AnswerSaveDialog(string path)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // A form whose private owner field holds a SaveFileDialog is taken as that
                // dialog's window. Every other open form is skipped.
                FieldInfo owner = f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic);
                var dialog = owner == null ? null : owner.GetValue(f) as SaveFileDialog;
                if (dialog == null)
                    continue;
                // The file name box and the Save button are private fields of FileDialog, so they
                // are read by name and driven as a user would drive them.
                Func<string, object> field = n => typeof(FileDialog).GetField(n, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
                ((ComboBox)field("fileNameComboBox")).Text = path;
                ((Button)field("openSaveButton")).PerformClick();
                return true;
            }
            return false;
        }

        [Fact]
        public void Whole_plan_exports_one_sheet_per_day()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "Plan.xls");
            PlanData plan = PlanTests.Load(new List<string>());
            using (var host = new Form())
            {
                var uc = new UserControl();
                host.Controls.Add(uc);
                host.Show();
                bool answered = false;
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                // A WinForms timer ticks on the UI thread while any message loop runs, including a
                // modal dialog's. The dialog can therefore be answered while ExportToExcel is
                // blocked in it, and answered stops further attempts.
                timer.Tick += (s, e) => { if (!answered) answered = AnswerSaveDialog(path); };
                timer.Start();

                plan.ExportToExcel(uc, "Plan");
                // ExportToExcel returns with the progress form still open, so the export goes on
                // after the call.
                Assert.Single(Application.OpenForms.OfType<frmToExcelProgress>());
                DateTime until = DateTime.Now.AddSeconds(60);
                // Pumps messages for up to 60 seconds, until the progress form closes. A timeout
                // is caught by the asserts that follow.
                while (DateTime.Now < until && Application.OpenForms.OfType<frmToExcelProgress>().Any())
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                timer.Stop();
                Assert.True(answered);
                Assert.Empty(Application.OpenForms.OfType<frmToExcelProgress>());
            }
            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            var sheets = XDocument.Load(path).Root.Elements(ss + "Worksheet").ToList();
            // The folder is removed once the file is loaded, before the assertions run.
            Directory.Delete(dir, true);
            // The sheets follow the plan's day order: the type 1 day, named Weekend, then the
            // day-of-month day, named 05.03.
            Assert.Equal(new[] { "Weekend", "05.03" }, sheets.Select(s => (string)s.Attribute(ss + "Name")));
            Assert.Contains(sheets[1].Descendants(ss + "Data"), d => d.Value == "c1\n08:00-13:40");
        }
    }
}
