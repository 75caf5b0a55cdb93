using System;
using System.Globalization;
using Solrovan.Plugins;
using Solrovan;

/// <summary>
/// The engine keeps the site: its id and named values, and it is told when the plugin is created
/// and shut down.
/// </summary>
unsafe partial class PluginSiteForNative {
    public virtual string UniqueId {
        get {
            return new String(Module1.NativeSiteGetId(PluginSite));
        }
    }

    public virtual void OnCreatePlugin(IBasePlugin created_plugin) {
        Module1.NativeSiteOnCreate(PluginSite);
    }

    public virtual void OnShutdownPlugin() {
        Module1.NativeSiteOnShutdown(PluginSite);
    }

    /// <summary>
    /// Null when the engine has no value of that name.
    /// </summary>
    public virtual object GetValue(string name) {
        sbyte* v = Module1.NativeSiteGetValue(PluginSite, name);
        return v == null ? null : new String(v);
    }

    public virtual void SetValue(string name, object value) {
        Module1.NativeSiteSetValue(PluginSite, name, Convert.ToString(value, CultureInfo.InvariantCulture));
    }
}
