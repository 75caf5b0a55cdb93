using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using SolrovanEngine;
using Xunit;

namespace Solrovan.Data.Tests
{
    /// <summary>
    /// One engine per test run over a copy of the host's example data folder, configured on a
    /// thread of its own that plays the host's main thread. Mono's registry goes to a temporary HOME.
    /// </summary>
    public class DataFixture
    {
        public readonly string Folder;
        public readonly string Data;
        readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

        public DataFixture()
        {
            Folder = Path.Combine(Path.GetTempPath(), "solrovan-data-tests-" + Guid.NewGuid().ToString("N"));
            Data = Path.Combine(Folder, "data");
            Environment.SetEnvironmentVariable("HOME", Folder);
            Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data"), Data);
            File.WriteAllText(Path.Combine(Folder, "engine.cfg"), "root_path .\nlanguage_id 1033\nlog_folder logs\nlog_name Engine\ndata_folder data\nuser anna\n");
            Thread main = new Thread(() => { foreach (Action a in Queue.GetConsumingEnumerable()) a(); });
            main.IsBackground = true;
            main.Start();
            OnMain(() => Engine.Configure(EngineConfig.Read(Path.Combine(Folder, "engine.cfg"))));
            Engine.Start();
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from))
                Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }

        /// <summary>
        /// Runs the action on the engine's main thread and hands back what it threw.
        /// </summary>
        public void OnMain(Action action)
        {
            Exception error = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                Queue.Add(() => { try { action(); } catch (Exception e) { error = e; } done.Set(); });
                done.WaitOne();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    [CollectionDefinition("data")]
    public class DataCollection : ICollectionFixture<DataFixture> { }
}
