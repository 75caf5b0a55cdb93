/*
 * Prints every log record from the folder named by the first argument. A LogParser over a
 * FilesHistory returns all records from DataByAll, and a null list is reported as an unreadable
 * folder.
 */
using System;
using System.Collections.Generic;
using Solrovan.Parser;

namespace ParserExample
{
    /// <summary>
    /// Prints the log entries of the folder named on the command line.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            LogParser parser = new LogParser(new FilesHistory("example", args[0]), false);
            List<RecordData> records = parser.DataByAll(null);
            if (records == null)
            {
                Console.WriteLine("The folder {0} cannot be read.", args[0]);
                return;
            }
            foreach (RecordData record in records)
                Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss} {1} {2} {3}/{4}: {5}", record.DateTime, record.SourceName, record.RecordType, record.GroupType, record.GroupTypeLow, record.Message);
        }
    }
}
