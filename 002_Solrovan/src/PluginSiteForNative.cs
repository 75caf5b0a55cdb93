/*
 * Adapts a pointer to a native plugin site into the managed IPluginSite and IPluginSitePersist
 * contracts, forwarding the indexer to GetValue and SetValue and settings lookups to SiteHelper
 * under this site's UniqueId.
 */
using System;
using Solrovan.Plugins;
using Solrovan;

unsafe partial class PluginSiteForNative: IPluginSite, IPluginSitePersist {
    NativePluginSite* PluginSite;
    public PluginSiteForNative(NativePluginSite* h) {
        PluginSite = h;
    }

    /// <summary>
    /// Only drops the stored pointer; the NativePluginSite itself is not freed here.
    /// </summary>
    public void Clear() {
        PluginSite = null;
    }

    #region IPluginSite Members
    /// <summary>
    /// To prevent addressing via "PluginSite[name]" we're overriding indexer.
    /// </summary>
    public virtual object this[string name] {
        get {
            Object val = GetValue(name);
            return val;
        }
        set {
            SetValue(name, value);
        }
    }
    public virtual IValueContainer GetSettingsNode(SettingsScope scope) {
        IValueContainer res = SiteHelper.GetSettingsNode(UniqueId, scope);
        return res;
    }
    #endregion
}
