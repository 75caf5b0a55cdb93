/*
 * Runs LogParser over a temporary LogFolder of tab-separated log files and checks what it returns.
 * RecordData lists are filtered by period and by StringFilterGroup, and DataTables are filtered by
 * a DataTable expression. Further tests cover the stop event and the progress callback, duration
 * rules read from a config file, read positions kept under a registry key, and journaling of a
 * file that cannot be opened. Each test makes its own folder and disposes it, and the registry
 * tests create and delete their own key.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using Solrovan.Parser;
using Xunit;

namespace Parser.Tests
{
    public class LogParserTests
    {
        /// <summary>
        /// Holds four entries and one stray line; the tests expect the stray line to be skipped, so
        /// counts of four mean the entries only. The d= values in the PLAY messages feed the
        /// duration test.
        /// </summary>
        private static LogFolder Sample()
        {
            LogFolder folder = new LogFolder();
            folder.Append("engine.txt",
                LogFolder.Line("10:00:00", "Information", "MAIN", "started"),
                LogFolder.Line("10:05:00", "Error", "MAIN", "file not found"),
                "a line that is no entry\n",
                LogFolder.Line("10:10:00", "Warning", "PLAY", "late start d=5000"),
                LogFolder.Line("10:15:00", "Information", "PLAY", "clip d=7000"));
            return folder;
        }

        [Fact]
        public void ListByPeriodKeepsFilteredEntriesAndCallsBack()
        {
            using (LogFolder folder = Sample())
            {
                LogParser parser = new LogParser(new FilesHistory("src", folder.Path), false);
                StringFilterGroup filter = new StringFilterGroup("late", "Error", "Warning", "Information", null);
                List<string> seen = new List<string>();

                // The period 10:01 to 10:20 drops "started" at 10:00, and the exclude keyword
                // "late" drops the warning. The callback therefore sees the error and the clip in
                // file order, and the list holds the same two.
                List<RecordData> list = parser.DataByPeriod(null, new DateTime(2024, 5, 1, 10, 1, 0), new DateTime(2024, 5, 1, 10, 20, 0), filter, null, r => seen.Add(r.Message));

                Assert.Equal(new[] { "file not found", "clip d=7000" }, seen);
                Assert.Equal(2, list.Count);
                // SourceName is expected to be the file name without ".txt", and the type text
                // maps to EventLogEntryType.
                Assert.Equal("engine", list[0].SourceName);
                Assert.Equal(System.Diagnostics.EventLogEntryType.Error, list[0].MsgType);
                Assert.Equal("MAIN", list[0].GroupType);
                Assert.Equal(new DateTime(2024, 5, 1, 10, 5, 0), list[0].DateTime);
            }
        }

        [Fact]
        public void ListFlagsAndSourceNamesSelectRecords()
        {
            using (LogFolder folder = Sample())
            {
                folder.Append("other.txt", LogFolder.Line("10:00:00", "Error", "X", "elsewhere"));
                LogParser parser = new LogParser(new FilesHistory("src", folder.Path), false);
                StringFilterGroup filter = new StringFilterGroup("", "Error", "Warning", "Information", null);
                // With GettingInformation off, both Information entries drop out. The source-name
                // list keeps only engine, so the error in other.txt is left out as well.
                filter.GettingInformation = false;
                filter.IsFilterBySourceNames = true;
                filter.FilterBySourceNames.Add("engine");

                List<RecordData> list = parser.DataByPeriod(DateTime.MinValue, DateTime.MaxValue, filter, null);

                Assert.Equal(new[] { "file not found", "late start d=5000" }, list.ConvertAll(r => r.Message));
            }
        }

        [Fact]
        public void TableByAllWithSqlFilter()
        {
            using (LogFolder folder = Sample())
            {
                LogParser parser = new LogParser(new FilesHistory("src", folder.Path), false);

                // The argument is a DataTable filter expression over the table's columns. The
                // malformed one in the last assert is expected to give null rather than throw.
                DataTable table = parser.DataTableByAll("RecordType = 'Information'");

                Assert.Equal(2, table.Rows.Count);
                Assert.Equal("clip d=7000", table.Rows[1]["Message"]);
                Assert.Equal("PLAY", table.Rows[1]["GroupType"]);
                Assert.Null(parser.DataTableByAll("RecordType = = 'x'"));
            }
        }

        [Fact]
        public void StopEventAndProgressEndTheRead()
        {
            using (LogFolder folder = Sample())
            {
                LogParser parser = new LogParser(new FilesHistory("src", folder.Path), false);
                // A stop event that is already set ends the read before any entry, which gives an
                // empty list.
                Assert.Empty(parser.DataByAll(new ManualResetEvent(true)));

                int calls = 0;
                // The callback answers true once and false after that, and the read is expected to
                // stop with two entries. A folder that does not exist gives null.
                parser.ProgressCallback = (files, read, name) => ++calls < 2;
                Assert.Equal(2, parser.DataByAll(null).Count);
                Assert.Null(new LogParser(new FilesHistory("src", Path.Combine(folder.Path, "none")), false).DataByAll(null));
            }
        }

        [Fact]
        public void DurationRulesFillDurationAndStart()
        {
            using (LogFolder folder = Sample())
            {
                string rules = Path.Combine(folder.Path, "rules.cfg");
                // A rule group: GroupType and RecordType must match, and the Message regex's
                // duration group supplies the number. For the warning at 10:10:00 with d=5000,
                // Start is expected to be 10:09:55, that is 5000 milliseconds earlier.
                File.WriteAllText(rules, "GroupType = PLAY\nMessage = d=(?<duration>\\d+)\nRecordType = Warning\n");
                LogParser parser = new LogParser(null, 100, rules, new FilesHistory("src", folder.Path), false);

                DataTable table = parser.DataTableByAll();

                // Rows follow file order: started, file not found, the warning, the clip.
                DataRow warning = table.Rows[2];
                Assert.Equal(5000, warning["Duration"]);
                Assert.Equal(new DateTime(2024, 5, 1, 10, 9, 55), warning["Start"]);
                // The group's last condition (RecordType = Warning) fails for the clip entry.
                Assert.Equal(DBNull.Value, table.Rows[3]["Duration"]);
            }
        }

        /// <summary>Runs body with a new registry key for read positions, and deletes the key.</summary>
        private static void WithPositionsKey(Action<RegistryKey> body)
        {
            string key = @"Software\ParserTests\" + Guid.NewGuid().ToString("N");
            try
            {
                body(Registry.CurrentUser.CreateSubKey(key));
            }
            finally
            {
                // The false argument makes deletion of a missing key no error, so cleanup still
                // succeeds if the key is gone.
                Registry.CurrentUser.DeleteSubKeyTree(key, false);
            }
        }

        [Fact]
        public void PositionsResumeAcrossParsersThroughTheRegistry()
        {
            using (LogFolder folder = Sample())
                WithPositionsKey(root =>
                {
                    // Each parser with the same root resumes where the previous one stopped, so
                    // the second read sees only the appended entry. A parser built with true reads
                    // all five entries again.
                    Assert.Equal(4, new LogParser(new FilesHistory("src", root, folder.Path), false).DataByAll(null).Count);
                    folder.Append("engine.txt", LogFolder.Line("11:00:00", "Error", "MAIN", "new one"));

                    List<RecordData> second = new LogParser(new FilesHistory("src", root, folder.Path), false).DataByAll(null);

                    Assert.Equal("new one", Assert.Single(second).Message);
                    Assert.Equal(5, new LogParser(new FilesHistory("src", root, folder.Path), true).DataByAll(null).Count);
                });
        }

        [Fact]
        public void EntriesNotTakenStayForTheNextRead()
        {
            using (LogFolder folder = Sample())
                WithPositionsKey(root =>
                {
                    Func<LogParser> parser = () => new LogParser(new FilesHistory("src", root, folder.Path), false);

                    // The period ends before the warning; then an empty filter group refuses it.
                    Assert.Equal(2, parser().DataByPeriod(DateTime.MinValue, new DateTime(2024, 5, 1, 10, 5, 0, 500), null, null).Count);
                    Assert.Empty(parser().DataByPeriod(DateTime.MinValue, DateTime.MaxValue, new StringFilterGroup(null, null, null, null), null));

                    // The first read stopped at the period end, 10:05:00.5, and the second read
                    // took nothing. Entries not taken must stay unread, so the third read returns
                    // the warning and the clip.
                    Assert.Equal(new[] { "late start d=5000", "clip d=7000" }, parser().DataByAll(null).ConvertAll(r => r.Message));
                });
        }

        [Fact]
        public void UnreadableFileGoesToTheJournal()
        {
            using (LogFolder folder = Sample())
            {
                List<JurnalMessage> journal = new List<JurnalMessage>();
                // Uses the ln program to make broken.txt a symbolic link to a missing path, so the
                // file is listed but cannot be opened.
                System.Diagnostics.Process.Start("ln", "-s /nonexistent/log " + Path.Combine(folder.Path, "broken.txt")).WaitForExit();
                LogParser parser = new LogParser(journal.Add, new FilesHistory("src", folder.Path), false);

                Assert.Equal(4, parser.DataByAll(null).Count);
                // engine.txt still yields its four entries, and the failure becomes an Error
                // journal message that names broken.txt.
                Assert.Contains(journal, m => m.Message.Contains("broken.txt") && m.MsgType == System.Diagnostics.EventLogEntryType.Error);
            }
        }
    }
}
