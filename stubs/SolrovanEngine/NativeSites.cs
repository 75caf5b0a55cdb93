// Stands in for the native broadcast engine: its plugin sites (NativePluginSite), each with an id
// and named values, and the native strings it hands out (kept until replaced).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SolrovanEngine
{
    /// <summary>
    /// Native strings kept by name; a new text for a name frees the old one.
    /// </summary>
    internal class NativeStrings
    {
        readonly Dictionary<string, KeyValuePair<string, IntPtr>> Kept = new Dictionary<string, KeyValuePair<string, IntPtr>>();

        public IntPtr Get(string name, string text)
        {
            lock (Kept)
            {
                KeyValuePair<string, IntPtr> kept;
                if (Kept.TryGetValue(name, out kept) && kept.Key == text)
                    return kept.Value;
                if (kept.Value != IntPtr.Zero)
                    Marshal.FreeHGlobal(kept.Value);
                IntPtr p = text == null ? IntPtr.Zero : Marshal.StringToHGlobalAnsi(text);
                Kept[name] = new KeyValuePair<string, IntPtr>(text, p);
                return p;
            }
        }

        public void Clear()
        {
            lock (Kept)
            {
                foreach (KeyValuePair<string, IntPtr> kept in Kept.Values)
                    if (kept.Value != IntPtr.Zero)
                        Marshal.FreeHGlobal(kept.Value);
                Kept.Clear();
            }
        }
    }

    /// <summary>
    /// The engine's plugin sites. A NativePluginSite* is a native block holding the site's number.
    /// </summary>
    public static unsafe class NativeSites
    {
        public enum SiteState { New, Created, ShutDown }

        public class Site
        {
            internal IntPtr Block;
            public readonly string Id;
            internal IntPtr IdText;
            public SiteState State;
            internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();
            readonly NativeStrings ValueTexts = new NativeStrings();

            internal Site(string id) { Id = id; IdText = Marshal.StringToHGlobalAnsi(id); }

            internal IntPtr GetValue(string name)
            {
                string v;
                lock (Values)
                    if (!Values.TryGetValue(name, out v))
                        return IntPtr.Zero;
                return ValueTexts.Get(name, v);
            }

            internal void SetValue(string name, string value)
            {
                lock (Values)
                    Values[name] = value;
            }
        }

        static readonly List<Site> Sites = new List<Site>();

        internal static NativePluginSite* Create(string id, IDictionary<string, string> values)
        {
            Site s = new Site(id);
            if (values != null)
                foreach (KeyValuePair<string, string> v in values)
                    s.Values[v.Key] = v.Value;
            lock (Sites)
            {
                s.Block = Marshal.AllocHGlobal(sizeof(int));
                *(int*)s.Block = Sites.Count;
                Sites.Add(s);
            }
            return (NativePluginSite*)s.Block;
        }

        internal static Site Of(NativePluginSite* site)
        {
            lock (Sites)
                return Sites[*(int*)site];
        }

        public static Site Find(string id)
        {
            lock (Sites)
                return Sites.Find(s => s.Id == id);
        }
    }
}
