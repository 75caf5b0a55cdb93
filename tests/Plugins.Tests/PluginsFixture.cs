using System;
using System.Collections.Generic;
using System.IO;
using Solrovan.Events;
using Solrovan.Plugins;
using SolrovanEngine;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>
    /// One engine per test run (the plugin manager is process-wide), in a temporary folder with its
    /// config and log; Mono's registry goes to a temporary HOME.
    /// </summary>
    public class PluginsFixture
    {
        public readonly string Folder;

        public PluginsFixture()
        {
            Folder = Path.Combine(Path.GetTempPath(), "plugins-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("HOME", Folder);
            string cfg = Path.Combine(Folder, "engine.cfg");
            File.WriteAllText(cfg, "root_path .\nlanguage_id 1033\nlog_folder logs\nlog_name Engine\n");
            Engine.Configure(EngineConfig.Read(cfg));
            Engine.Start();
        }

        /// <summary>
        /// A plugin of Bribenor.dll, created and configured as the host does, with EndInit after.
        /// </summary>
        public IBasePlugin Create(string class_name, string site_id, params string[] config_lines)
        {
            PluginEntry entry = new PluginEntry();
            entry.File = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Bribenor.dll");
            entry.ClassName = class_name;
            entry.SiteId = site_id;
            entry.ConfigLines.AddRange(config_lines);
            IBasePlugin plugin = Engine.CreatePlugin(entry);
            Engine.EndInit();
            return plugin;
        }

        public string Log()
        {
            return File.ReadAllText(Engine.LogFile);
        }
    }

    [CollectionDefinition("plugins")]
    public class PluginsCollection : ICollectionFixture<PluginsFixture> { }

    /// <summary>
    /// The host's console with its output kept: the events sent to other hosts.
    /// </summary>
    public class Hosts : IDisposable
    {
        readonly StringWriter Output = new StringWriter();
        readonly HostConsole Host;

        public Hosts() { Host = new HostConsole(null, new StringReader(""), Output); }

        public void Run(params string[] lines)
        {
            foreach (string line in lines)
                Assert.True(Host.Execute(line), line);
        }

        public List<string> Sent()
        {
            lock (Output)
                return new List<string>(Output.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
        }

        public void Dispose() { Host.Dispose(); }
    }

    /// <summary>
    /// An end point that notes each event as "TYPE SENDER RECEIVER thread", and may reply.
    /// </summary>
    public class Peer : IEventEndPoint
    {
        public readonly string Name;
        public readonly List<string> Got = new List<string>();
        public Func<IEvent, IEvent> Reply;
        public EventServerConnection Connection;

        public Peer(string name)
        {
            Name = name;
            Connection = EventManager.Connect(this, name + "Thread");
        }

        public string EventEndPointName { get { return Name; } }

        public bool OnAcceptEvent(IEvent evt) { return true; }

        public IEvent OnEvent(IEvent incoming)
        {
            lock (Got)
                Got.Add(incoming.Type + " " + incoming.Sender + " " + incoming.Receiver + " " + System.Threading.Thread.CurrentThread.Name);
            return Reply == null ? null : Reply(incoming);
        }
    }
}
