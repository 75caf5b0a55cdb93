// Sample script plugin for the stand-in engine host: compiled by the plugin manager at load.
using System;
using Solrovan.Plugins;
using Solrovan.Sys;

namespace Greeter
{
    public class GreeterPlugin : IBasePlugin, IConfigMember
    {
        IPluginSite Site;
        string Greeting = "Hello";
        string Target = "world";

        public void SetSite(IPluginSite environment)
        {
            Site = environment;
        }

        public bool ProcessConfig(string[] strings)
        {
            if (strings.Length != 2)
                return false;
            if (strings[0] == "greeting")
                Greeting = TextTranslator.TranslateKey(strings[1]);
            else if (strings[0] == "target")
                Target = strings[1];
            else
                return false;
            return true;
        }

        public void ConfigFinished()
        {
            DebugLog.DoDbgLog("MAIN", "Greeter", Site.UniqueId + ": " + Greeting + ", " + Target, EVT_LOG_TYPE.DL_TEXT);
        }

        public void Shutdown()
        {
            DebugLog.DoDbgLog("MAIN", "Greeter", Site.UniqueId + ": shut down", EVT_LOG_TYPE.DL_TEXT);
            Site = null;
        }
    }
}
