using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Collections.Generic;
using System.Diagnostics;
using System.Data;

namespace Solrovan.Parser
{
    public partial class LogParser
    {
        /// <summary>
        /// Date and time of an entry: its second and third fields joined by a space.
        /// </summary>
        public static string DATETIME_FORMAT = "yyyy-MM-dd HH:mm:ss:fff";

        /// <summary>
        /// Reads the entries of the files of Files, oldest file first, each from its saved position.
        /// An entry is one line of tab-separated fields: thread, date, time, record type, group,
        /// subgroup, message. Only whole lines are read, so a line still being written is read next
        /// time. Entries before begin are passed over; the read of a file ends at its first entry after
        /// end, which is left for the next read. Returns the filled list or table
        /// (created when data is null), or null when there are no files to read.
        /// </summary>
        private object GetData(object data, DateTime begin, DateTime end, StringFilterGroup expressions, ManualResetEvent stop_event, GettingRecord rec_method, GettingData data_in)
        {
            List<RecordData> list = data as List<RecordData>;
            DataTable table = data as DataTable;
            bool go_on = true;
            int index = 0;

            if (this.Files == null || !this.Files.UpdateFilesInfo(begin)) return null;

            if (data_in == GettingData.List && list == null) list = new List<RecordData>();
            if (data_in == GettingData.DataTable && table == null) table = LogParser.CreateTable();

            List<FileInfoProcessing> files = new List<FileInfoProcessing>(this.Files.ArrayFiles.Values);
            foreach (FileInfoProcessing file in files)
            {
                string file_name = file.File.FullName;
                string source_name = Path.GetFileNameWithoutExtension(file_name);
                byte[] bytes = null;

                if (!go_on) break;
                try
                {
                    using (FileStream stream = new FileStream(file_name, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, LogParser.BUFFER_SIZE))
                    {
                        // A file shorter than its saved position was written anew.
                        if (file.Position > stream.Length) file.Position = 0;
                        stream.Position = file.Position;
                        bytes = new byte[stream.Length - file.Position];
                        int read = 0;
                        while (read < bytes.Length)
                        {
                            int count = stream.Read(bytes, read, Math.Min(LogParser.BUFFER_SIZE, bytes.Length - read));
                            if (count == 0) break;
                            read += count;
                        }
                    }
                }
                catch (Exception error)
                {
                    this.AppendInJurnal("File " + file_name + " cannot be read: " + error.Message, source_name, 0, EventLogEntryType.Error, false);
                    index++;
                    continue;
                }

                int start = file.Position;
                int line_begin = 0;
                for (int i = 0; i < bytes.Length && go_on; i++)
                {
                    if (bytes[i] != '\n') continue;

                    if (stop_event != null && stop_event.WaitOne(0))
                    {
                        go_on = false;
                        break;
                    }

                    string record = Encoding.UTF8.GetString(bytes, line_begin, i - line_begin).TrimEnd('\r');
                    string[] by_fields = record.Split(new char[] { '\t' }, LogParser.MAX_FIELDS_IN_RECORD);
                    DateTime datetime;

                    line_begin = i + 1;

                    if (by_fields.Length >= LogParser.MAX_FIELDS_IN_RECORD - 1 &&
                        DateTime.TryParseExact(by_fields[1] + " " + by_fields[2], LogParser.DATETIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out datetime))
                    {
                        // A file's entries are in time order: one after the period ends the read of
                        // this file and stays unread, as does the one RecordAnalyze refuses.
                        if (datetime > end) break;
                        if (datetime >= begin)
                            go_on = this.RecordAnalyze(list, table, record, file_name, Environment.MachineName, source_name, by_fields, 0, record.Length, datetime, expressions, rec_method, data_in);
                        if (!go_on) break;
                    }
                    file.Position = start + line_begin;

                    if (this.ProgressCallback != null)
                        go_on = this.ProgressCallback(index * 100 / files.Count, (int)((long)line_begin * 100 / bytes.Length), file_name);
                }
                index++;
            }

            this.Files.SavePositions(DateTime.Now);

            if (data_in == GettingData.List) return list;
            return table;
        }

        /// <summary>
        /// The table RecordAnalyze fills: its columns in the order of the Fields values, then the
        /// duration and the start that GetDuration computes.
        /// </summary>
        private static DataTable CreateTable()
        {
            DataTable table = new DataTable("LogRecords");

            table.Columns.Add("ComputerName", typeof(string));
            table.Columns.Add("SourceName", typeof(string));
            table.Columns.Add("JurnalMsg", typeof(string));
            table.Columns.Add("ThreadID", typeof(string));
            table.Columns.Add("DateTime", typeof(DateTime));
            table.Columns.Add("RecordType", typeof(string));
            table.Columns.Add("GroupType", typeof(string));
            table.Columns.Add("GroupTypeLow", typeof(string));
            table.Columns.Add("Message", typeof(string));
            table.Columns.Add("Duration", typeof(int));
            table.Columns.Add("Start", typeof(DateTime));

            return table;
        }
    }
}
