using System;
using System.Collections.Generic;
using Solrovan;
using Solrovan.Plugins;
using Solrovan.Events;
using Solrovan.Sys;

namespace PluginHelpers
{
    /// <summary>
    /// What a plugin does by hand otherwise: keeps its site, connects to the event server under
    /// its site id, takes "key value" config lines for the keys listed in ConfigParams, accepts
    /// every event, and disconnects on Shutdown.
    /// </summary>
    public class TypicalPlugin : IBasePlugin, IConfigMember, IEventEndPoint
    {
        protected IPluginSite PluginSite;
        public Dictionary<string, string> ConfigParams = new Dictionary<string, string>();
        public EventServerConnection EvtMngr;

        public TypicalPlugin()
        {
        }

        public virtual void SetSite(IPluginSite site)
        {
            PluginSite = site;
            DebugLog.DoDbgLog("MAIN", "Plugins", PluginSite.UniqueId, EVT_LOG_TYPE.INFORM);
            EvtMngr = EventManager.Connect(this, PluginSite.UniqueId);
        }

        public virtual bool ProcessConfig(string[] strings)
        {
            if (strings.Length != 2 || !ConfigParams.ContainsKey(strings[0]))
                return false;
            ConfigParams[strings[0]] = strings[1];
            return true;
        }

        public virtual void ConfigFinished()
        {
        }

        public virtual string EventEndPointName
        {
            get { return PluginSite.UniqueId; }
        }

        public virtual bool OnAcceptEvent(IEvent evt)
        {
            return true;
        }

        public virtual IEvent OnEvent(IEvent incoming)
        {
            return null;
        }

        public virtual void Shutdown()
        {
            if (EvtMngr != null && EvtMngr.Connected)
                EvtMngr.Disconnect();
            EvtMngr = null;
            DebugLog.DoDbgLog("MAIN", "Plugins", "Shutdown:" + PluginSite.UniqueId, EVT_LOG_TYPE.INFORM);
            PluginSite = null;
        }
    }
}
