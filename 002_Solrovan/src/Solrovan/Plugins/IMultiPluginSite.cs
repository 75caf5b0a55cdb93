/*
 * Extends a plugin site with a shutdown notice that names the plugin being shut down.
 */
using Solrovan.Plugins;
using System.CodeDom.Compiler;
using System.Resources;
using Solrovan;

namespace Solrovan.Plugins {
    interface IMultiPluginSite : IPluginSite {
        void OnShutdownPlugin(IBasePlugin shuted_down);
    }
}
