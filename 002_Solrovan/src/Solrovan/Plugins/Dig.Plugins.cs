/*
 * Declares the plugin contracts: a host constructs an IBasePlugin and hands it an IPluginSite
 * through SetSite. A site offers named values, an id and settings per scope, optional config
 * processing, and window interfaces for hosting child windows and property pages.
 */
namespace Solrovan.Plugins {
    public interface IBasePlugin {
        void SetSite(IPluginSite environment);
        void Shutdown();
    }

    public interface IConfigMember {
        bool ProcessConfig(string[] strings);
        void ConfigFinished();
    }

    public interface IPluginSite {
        object this[string name] { get; set; }
        string UniqueId { get; }
        void OnCreatePlugin(IBasePlugin created_plugin);
        void OnShutdownPlugin();
    }

    public interface IPluginSitePersist {
        IValueContainer GetSettingsNode(SettingsScope scope);
    }

    public interface IPropertyWnd : IWindow {
        string PageId { get; }
        string PageName { get; }
        bool GuiToObject(object object_to_edit);
        void ObjectToGui(object object_to_edit);
        bool ValidateObject(object object_to_edit);
    }

    public interface IWindow {
        bool CreateChildWnd(int parent_window);
        void SetWindowPosSize(int x, int y, int cx, int cy);
        void DestroyWindow();
    }

    public interface IWindowPlugin : IWindow {
        bool CanDestroyWindow();
    }

    /// <summary>
    /// These values are not flags: PluginPersonal is 1 and PluginShared is 2, and 0, the default of
    /// an unassigned field, matches neither member.
    /// </summary>
    public enum SettingsScope : int {
        PluginShared = 2,
        PluginPersonal = 1,
    }
}
