/*
 * Builds a report definition (RDLC) in memory and returns it as a stream positioned at its start.
 * GetRdlcStream runs WriteReport, which writes these parts in order: a placeholder data source, a
 * data set whose fields follow report_data.Columns, optional string parameters taken from the
 * columns of parms, and a body. The body stacks a title, one textbox per parameter and, when there
 * are columns, the table built by WriteTable and WriteTableRow. FieldName turns each column name
 * into the identifier used by both the data set fields and the detail cell expressions, so the two
 * always match.
 */
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Solrovan.Report
{
    /// <summary>
    /// Writes a local report definition (RDLC): a data set named after the table with one field
    /// per column of the layout, a report parameter for every column of parms, the title with the
    /// parameters and a table of the columns.
    /// </summary>
    public class RDLCReportGen
    {
        private const string ns = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition";
        private string table_name;
        private DataTable parms;
        private ReportData report_data;

        public RDLCReportGen(string table_name, DataTable parms, ReportData report_data)
        {
            this.table_name = table_name;
            this.parms = parms;
            // A null layout becomes an empty one, so the definition then has no fields and no
            // table, only the title and any parameter textboxes.
            this.report_data = report_data ?? new ReportData();
        }

        public Stream GetRdlcStream()
        {
            MemoryStream stream = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Encoding = new UTF8Encoding(false);
            settings.Indent = true;
            // Disposing the writer flushes the XML into the stream. XmlWriterSettings leaves
            // CloseOutput false by default, so the MemoryStream stays open for the rewind below.
            using (XmlWriter w = XmlWriter.Create(stream, settings))
                WriteReport(w);
            // Rewinds so that a reader of the returned stream starts at the XML declaration, not
            // at its end.
            stream.Position = 0;
            return stream;
        }

        private void WriteReport(XmlWriter w)
        {
            // Report width in centimetres is the sum of the column widths, but at least 10. For
            // example, three columns of 3 cm from ReportData(table, title) give 9, which is raised
            // to 10. The title, the parameter textboxes and the report Width all use this value.
            double width = 0;
            foreach (ReportColumn c in report_data.Columns)
                width += c.Width;
            width = System.Math.Max(width, 10);
            // A null parms table counts as no parameters, so both the ReportParameters element and
            // the parameter textboxes are skipped.
            int parm_count = parms == null ? 0 : parms.Columns.Count;

            w.WriteStartDocument();
            w.WriteStartElement("Report", ns);
            w.WriteStartElement("DataSources");
            w.WriteStartElement("DataSource");
            // The data set must name a data source; this one has an empty connect string, and the
            // query below has an empty command text.
            w.WriteAttributeString("Name", "DummyDataSource");
            w.WriteStartElement("ConnectionProperties");
            w.WriteElementString("DataProvider", "SQL");
            w.WriteElementString("ConnectString", string.Empty);
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();

            w.WriteStartElement("DataSets");
            w.WriteStartElement("DataSet");
            w.WriteAttributeString("Name", table_name);
            w.WriteStartElement("Fields");
            foreach (ReportColumn c in report_data.Columns)
            {
                w.WriteStartElement("Field");
                w.WriteAttributeString("Name", FieldName(c.Name));
                w.WriteElementString("DataField", c.Name);
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteStartElement("Query");
            w.WriteElementString("DataSourceName", "DummyDataSource");
            w.WriteElementString("CommandText", string.Empty);
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();

            if (parm_count > 0)
            {
                w.WriteStartElement("ReportParameters");
                foreach (DataColumn c in parms.Columns)
                {
                    w.WriteStartElement("ReportParameter");
                    // The column name goes unchanged into the parameter name and into the
                    // Parameters! expression of its textbox. Field names, by contrast, pass
                    // through FieldName.
                    w.WriteAttributeString("Name", c.ColumnName);
                    w.WriteElementString("DataType", "String");
                    w.WriteElementString("Nullable", "true");
                    w.WriteElementString("AllowBlank", "true");
                    w.WriteElementString("Prompt", c.Caption);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }

            w.WriteStartElement("Body");
            w.WriteStartElement("ReportItems");
            // Vertical position in centimetres. The title sits at 0 and the next item at 1; each
            // 0.6 cm parameter textbox moves it down 0.6. With two parameters they sit at 1 and
            // 1.6, the table at 2.2, and the body height becomes 3.7.
            double top = 0;
            WriteTextbox(w, "txtTitle", report_data.Title ?? string.Empty, top, width, "14pt", true);
            top += 1;
            for (int i = 0; i < parm_count; i++)
            {
                DataColumn c = parms.Columns[i];
                // Builds the expression ="Caption: " & Parameters!Name.Value. Quotes in the
                // caption are doubled so they stay inside the expression's string literal.
                WriteTextbox(w, "txtParameter" + i, "=\"" + c.Caption.Replace("\"", "\"\"") + ": \" & Parameters!" + c.ColumnName + ".Value", top, width, "10pt", false);
                top += 0.6;
            }
            if (report_data.Columns.Count > 0)
                WriteTable(w, top);
            w.WriteEndElement();
            // The body ends 1.5 cm below the table's top, which leaves room for the 0.6 cm header
            // and detail rows; the textboxes can grow.
            w.WriteElementString("Height", Cm(top + 1.5));
            w.WriteEndElement();
            w.WriteElementString("Width", Cm(width));
            w.WriteElementString("PageWidth", "21cm");
            w.WriteElementString("PageHeight", "29.7cm");
            w.WriteEndElement();
        }

        private void WriteTable(XmlWriter w, double top)
        {
            w.WriteStartElement("Table");
            w.WriteAttributeString("Name", "table1");
            w.WriteElementString("DataSetName", table_name);
            w.WriteElementString("Top", Cm(top));
            w.WriteStartElement("TableColumns");
            foreach (ReportColumn c in report_data.Columns)
            {
                w.WriteStartElement("TableColumn");
                w.WriteElementString("Width", Cm(c.Width));
                w.WriteEndElement();
            }
            w.WriteEndElement();
            WriteTableRow(w, "Header", "txtHeader", true);
            WriteTableRow(w, "Details", "txtField", false);
            w.WriteEndElement();
        }

        private void WriteTableRow(XmlWriter w, string part, string prefix, bool header)
        {
            w.WriteStartElement(part);
            w.WriteStartElement("TableRows");
            w.WriteStartElement("TableRow");
            w.WriteElementString("Height", "0.6cm");
            w.WriteStartElement("TableCells");
            for (int i = 0; i < report_data.Columns.Count; i++)
            {
                ReportColumn c = report_data.Columns[i];
                w.WriteStartElement("TableCell");
                w.WriteStartElement("ReportItems");
                // The header shows the caption, or the column name when the caption is null. The
                // detail expression must use the same FieldName result as the data set field.
                string value = header ? (c.Caption ?? c.Name) : "=Fields!" + FieldName(c.Name) + ".Value";
                // A top and width of -1 leave placement to the cell. Names such as txtHeader0 and
                // txtField0 keep the textboxes of the two rows apart.
                WriteTextbox(w, prefix + i, value, -1, -1, "9pt", header);
                w.WriteEndElement();
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.WriteEndElement();
            w.WriteEndElement();
            if (header)
                w.WriteElementString("RepeatOnNewPage", "true");
            w.WriteEndElement();
        }

        /// <summary>
        /// A negative top or width leaves the placement to the table cell.
        /// </summary>
        private static void WriteTextbox(XmlWriter w, string name, string value, double top, double width, string font_size, bool bold)
        {
            w.WriteStartElement("Textbox");
            w.WriteAttributeString("Name", name);
            w.WriteElementString("Value", value);
            if (top >= 0)
            {
                w.WriteElementString("Top", Cm(top));
                w.WriteElementString("Width", Cm(width));
                w.WriteElementString("Height", "0.6cm");
            }
            w.WriteStartElement("Style");
            w.WriteElementString("FontSize", font_size);
            if (bold)
                w.WriteElementString("FontWeight", "Bold");
            w.WriteEndElement();
            w.WriteElementString("CanGrow", "true");
            w.WriteEndElement();
        }

        /// <summary>
        /// Field names in a definition are identifiers: other characters become '_'.
        /// </summary>
        private static string FieldName(string column_name)
        {
            // Each character that is not a letter, digit or underscore becomes '_', so "Start
            // time" gives "Start_time". A result that is empty or does not start with a letter
            // gets a prefix: "2nd" gives "F_2nd", "_x" gives "F__x" and "" gives "F_".
            StringBuilder sb = new StringBuilder();
            foreach (char ch in column_name)
                sb.Append(char.IsLetterOrDigit(ch) || ch == '_' ? ch : '_');
            if (sb.Length == 0 || !char.IsLetter(sb[0]))
                sb.Insert(0, "F_");
            return sb.ToString();
        }

        private static string Cm(double value)
        {
            // Writes at most two decimals, with a point as separator in every culture: 2.2 gives
            // "2.2cm", 10 gives "10cm" and 1/3 gives "0.33cm".
            return value.ToString("0.##", CultureInfo.InvariantCulture) + "cm";
        }
    }
}
