using System.Collections.Generic;
using System.Data;

namespace Solrovan.Report
{
    /// <summary>
    /// Layout of a report: its title and the columns of the table it lists.
    /// </summary>
    public class ReportData
    {
        public string Title;
        public List<ReportColumn> Columns = new List<ReportColumn>();

        public ReportData()
        {
        }

        /// <summary>
        /// Every column of the table, with its caption as header.
        /// </summary>
        public ReportData(DataTable table, string title)
        {
            Title = title;
            foreach (DataColumn c in table.Columns)
                Columns.Add(new ReportColumn(c.ColumnName, c.Caption, 3));
        }
    }

    public class ReportColumn
    {
        public string Name;
        public string Caption;
        /// <summary>Width in centimetres.</summary>
        public double Width;

        public ReportColumn(string name, string caption, double width)
        {
            Name = name;
            Caption = caption;
            Width = width;
        }
    }
}
