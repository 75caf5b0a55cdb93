using System;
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
            foreach (RecordData record in parser.DataByAll(null))
                Console.WriteLine("{0:yyyy-MM-dd HH:mm:ss} {1} {2} {3}/{4}: {5}", record.DateTime, record.SourceName, record.MsgType, record.GroupType, record.GroupTypeLow, record.Message);
        }
    }
}
