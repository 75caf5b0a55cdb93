/*
 * Shows a data table in the inherited report viewer, using a report definition generated at load
 * time. The constructor only stores its three inputs. The Load handler builds an RDLCReportGen
 * from them, binds the table as a data source, loads the generated definition, and sets parameters
 * from the parameter table before refreshing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace Solrovan.Report
{
	/// <summary>
	/// Default report preview form.
	/// </summary>
	public class frmPreviewDefault : frmReportPreview
	{
		private System.ComponentModel.IContainer components;
		protected  System.Data.DataTable _parms;
		ReportData _report_data; 
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPreviewDefault));
			this.SuspendLayout();
			// 
			// frmPreviewDefault
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(848, 587);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmPreviewDefault";
			this.Text = "frmPreviewDefault";
			this.Load += new System.EventHandler(this.frmPreviewDefault_Load);
			this.ResumeLayout(false);

		}
		public frmPreviewDefault(System.Data.DataTable table, System.Data.DataTable parms, ReportData report_data)
		{
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			_table = table;
			_parms = parms; 
			_report_data = report_data;
		}

		private void frmPreviewDefault_Load(object sender, System.EventArgs e)
		{
			RDLCReportGen report_gen = new RDLCReportGen(_table.TableName, _parms, _report_data); 
			  
			// The table's DefaultView is passed, so any sort or row filter set on it carries into
			// the report.
			reportViewer.LocalReport.DataSources.Add(new ReportDataSource(_table.TableName, _table.DefaultView));
			
			reportViewer.LocalReport.LoadReportDefinition(report_gen.GetRdlcStream());
			// pass parameters 
			if (_parms.Columns.Count > 0 && _parms.Rows.Count > 0 )
			{
				List<ReportParameter> parameters = new List<ReportParameter>();
				int j = 0;
				 ReportParameter p;
				foreach (DataColumn c in _parms.Columns)
				{
					  p = new ReportParameter(c.ColumnName, _parms.Rows[0][j].ToString());
					  parameters.Add(p);
					j++;
				}
				if (parameters.Count > 0)
				{
					reportViewer.LocalReport.SetParameters(parameters);
				}
			}
			reportViewer.RefreshReport();
		}
	}
}
