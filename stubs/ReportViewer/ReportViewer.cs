// Stand-in for Microsoft.Reporting.WinForms (the Report Viewer control for local RDLC reports),
// which cannot be had here. It renders nothing: it keeps the data sources, the loaded report
// definition and the parameters, checks the parameters against the definition and, on refresh,
// that every data set of the definition has a data source of the same name.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : Control
    {
        private readonly LocalReport localReport = new LocalReport();

        public LocalReport LocalReport { get { return localReport; } }

        /// <summary>How many times the report was processed.</summary>
        public int RefreshCount { get; private set; }

        /// <summary>
        /// Unlike the real control, which processes and renders the report in the viewer, this stub
        /// renders nothing: it only checks that a definition is loaded and that each of its data
        /// sets has a data source, throwing otherwise, then counts the call in RefreshCount, a
        /// property the real control does not have.
        /// </summary>
        public void RefreshReport()
        {
            localReport.Process();
            RefreshCount++;
        }
    }

    public class LocalProcessingException : Exception
    {
        public LocalProcessingException(string message) : base(message) { }
    }

    public class ReportDataSource
    {
        public ReportDataSource() { }
        public ReportDataSource(string name) { Name = name; }
        public ReportDataSource(string name, object dataSourceValue) { Name = name; Value = dataSourceValue; }

        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDataSourceCollection : Collection<ReportDataSource>
    {
        public ReportDataSource this[string name]
        {
            get { return this.FirstOrDefault(d => d.Name == name); }
        }
    }

    public class ReportParameter
    {
        public ReportParameter() { Values = new List<string>(); }
        public ReportParameter(string name) : this() { Name = name; }
        public ReportParameter(string name, string value) : this(name) { Values.Add(value); }

        public string Name { get; set; }
        public List<string> Values { get; private set; }
    }

    public class ReportParameterInfo
    {
        internal ReportParameterInfo(string name, string prompt, IList<string> values)
        {
            Name = name;
            Prompt = prompt;
            Values = values;
        }

        public string Name { get; private set; }
        public string Prompt { get; private set; }
        public IList<string> Values { get; private set; }
    }

    public class LocalReport
    {
        private readonly ReportDataSourceCollection dataSources = new ReportDataSourceCollection();
        private readonly Dictionary<string, List<string>> values = new Dictionary<string, List<string>>();
        private XDocument definition;

        public ReportDataSourceCollection DataSources { get { return dataSources; } }

        /// <summary>The definition must be a well-formed report with a Body.</summary>
        public void LoadReportDefinition(Stream report)
        {
            LoadReportDefinition(new StreamReader(report));
        }

        public void LoadReportDefinition(TextReader report)
        {
            XDocument doc = XDocument.Load(report);
            if (doc.Root == null || doc.Root.Name.LocalName != "Report" || Elements(doc, "Body").Count() == 0)
                throw new LocalProcessingException("The report definition is not valid.");
            definition = doc;
            values.Clear();
        }

        /// <summary>The names of the data sets the definition uses.</summary>
        public IList<string> GetDataSourceNames()
        {
            CheckDefinition();
            return Elements(definition, "DataSet").Select(d => (string)d.Attribute("Name")).ToList();
        }

        public IList<ReportParameterInfo> GetParameters()
        {
            CheckDefinition();
            return Elements(definition, "ReportParameter").Select(p =>
            {
                string name = (string)p.Attribute("Name");
                XElement prompt = p.Elements().FirstOrDefault(e => e.Name.LocalName == "Prompt");
                List<string> v;
                values.TryGetValue(name, out v);
                return new ReportParameterInfo(name, prompt == null ? null : prompt.Value, v ?? new List<string>());
            }).ToList();
        }

        /// <summary>Every parameter must be declared by the definition.</summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            CheckDefinition();
            var declared = new HashSet<string>(Elements(definition, "ReportParameter").Select(p => (string)p.Attribute("Name")));
            foreach (ReportParameter p in parameters)
            {
                if (!declared.Contains(p.Name))
                    throw new ArgumentException("An attempt was made to set a report parameter '" + p.Name + "' that is not defined in this report.");
                values[p.Name] = new List<string>(p.Values);
            }
        }

        public void SetParameters(ReportParameter parameter)
        {
            SetParameters(new[] { parameter });
        }

        internal void Process()
        {
            CheckDefinition();
            foreach (string name in GetDataSourceNames())
                if (dataSources[name] == null)
                    throw new LocalProcessingException("A data source instance has not been supplied for the data source '" + name + "'.");
        }

        private void CheckDefinition()
        {
            if (definition == null)
                throw new LocalProcessingException("The report definition for report has not been specified.");
        }

        private static IEnumerable<XElement> Elements(XDocument doc, string local_name)
        {
            return doc.Descendants().Where(e => e.Name.LocalName == local_name);
        }
    }
}
