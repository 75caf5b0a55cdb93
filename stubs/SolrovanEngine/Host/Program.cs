// Stands in for the native broadcast engine's program: it hosts the Solrovan API with the engine
// stand-in and runs the plugins of a config file until "stop" is typed (or input ends).
using System;
using System.IO;

namespace SolrovanEngine
{
    static class Program
    {
        static int Main(string[] args)
        {
            string config = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SolrovanHost.cfg");
            return Engine.Run(config, new HostConsole(config, new DataConsole(Console.In, Console.Out), Console.Out), Console.Out);
        }
    }
}
