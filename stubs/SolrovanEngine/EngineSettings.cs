// Stands in for the native broadcast engine: its data folder (data_folder of the host's config,
// else the root path), its user accounts and its settings tree. The accounts are users.xml there:
// <users><user id="1" login="anna" name="Anna" description="..." disabled="0"/></users>. The settings
// tree is settings.xml there, written again on each change, so it persists between runs. A plugin's
// shared node is plugins/<site id>; its personal node is users/<login>/plugins/<site id>, for the
// engine's user (user of the config, else the account running the engine).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using Solrovan.Sys;
using SolrovanEngine;

namespace SolrovanEngine
{
    public static unsafe class EngineData
    {
        public static string Folder;
        public static string UserLogin;

        internal static void Configure(EngineConfig cfg)
        {
            string v;
            Folder = cfg.PathOf(cfg.Settings.TryGetValue("data_folder", out v) ? v : cfg.Setting("root_path"));
            UserLogin = cfg.Settings.TryGetValue("user", out v) ? v : Environment.UserName;
            Directory.CreateDirectory(Folder);
            SettingsTree.Reset();
            EngineUsers.Reset();
            EngineSchedules.Reset();
        }

        internal static XmlElement Read(string name, string root)
        {
            string file = Path.Combine(Folder, name);
            XmlDocument doc = new XmlDocument();
            if (File.Exists(file))
                doc.Load(file);
            else
                doc.AppendChild(doc.CreateElement(root));
            return doc.DocumentElement;
        }

        internal static string Attr(XmlElement e, string name)
        {
            return e.HasAttribute(name) ? e.GetAttribute(name) : null;
        }

        internal static int Int(XmlElement e, string name, int def)
        {
            return e.HasAttribute(name) ? int.Parse(e.GetAttribute(name), CultureInfo.InvariantCulture) : def;
        }
    }

    /// <summary>
    /// The engine's accounts: one ACC_USER record each, read from users.xml.
    /// </summary>
    public static unsafe class EngineUsers
    {
        static List<IntPtr> Accounts;

        internal static void Reset()
        {
            if (Accounts != null)
                foreach (IntPtr p in Accounts)
                {
                    ACC_USER* u = (ACC_USER*)p;
                    CStrings.Free(&u->RegName.Handle);
                    CStrings.Free(&u->FullName.Handle);
                    CStrings.Free(&u->Description.Handle);
                    NativeHeap.Free(u);
                }
            Accounts = null;
        }

        static List<IntPtr> Load()
        {
            if (Accounts != null)
                return Accounts;
            Accounts = new List<IntPtr>();
            foreach (XmlElement e in EngineData.Read("users.xml", "users").GetElementsByTagName("user"))
            {
                ACC_USER* u = (ACC_USER*)NativeHeap.Alloc(sizeof(ACC_USER));
                u->DbId = EngineData.Int(e, "id", 0);
                u->Disabled = EngineData.Int(e, "disabled", 0);
                CStrings.Set(&u->RegName.Handle, EngineData.Attr(e, "login"));
                CStrings.Set(&u->FullName.Handle, EngineData.Attr(e, "name"));
                CStrings.Set(&u->Description.Handle, EngineData.Attr(e, "description"));
                Accounts.Add((IntPtr)u);
            }
            return Accounts;
        }

        public static List<string> Logins()
        {
            lock (typeof(EngineUsers))
                return Load().ConvertAll(p => CStrings.Text(((ACC_USER*)p)->RegName.Handle));
        }

        /// <summary>
        /// The account of that login (case ignored), or null.
        /// </summary>
        public static Administration.IUser GetUser(string login)
        {
            lock (typeof(EngineUsers))
                foreach (IntPtr p in Load())
                    if (string.Compare(CStrings.Text(((ACC_USER*)p)->RegName.Handle), login, true) == 0)
                        return new FentetorUser((ACC_USER*)p);
            return null;
        }
    }

    /// <summary>
    /// The settings tree: PARAM_TREE_ELEM nodes linked by handle (parent, first child, next
    /// sibling), each with a name, a name for the user and maybe a value. A path names the nodes
    /// below a node, separated by '/' or '\'; an empty path is the node itself.
    /// </summary>
    internal static unsafe class SettingsTree
    {
        static PARAM_TREE_ELEM* Root;

        internal static void Reset()
        {
            if (Root != null)
                Free(Root);
            Root = null;
        }

        static void Free(PARAM_TREE_ELEM* n)
        {
            for (PARAM_TREE_ELEM* c = (PARAM_TREE_ELEM*)NativeHeap.At(n->FirstChild); c != null; )
            {
                PARAM_TREE_ELEM* next = (PARAM_TREE_ELEM*)NativeHeap.At(c->NextSibling);
                Free(c);
                c = next;
            }
            CStrings.Free(&n->Name.Handle);
            CStrings.Free(&n->NameForUser.Handle);
            CStrings.Free(&n->Value.Handle);
            NativeHeap.Free(n);
        }

        internal static PARAM_TREE_ELEM* GetRoot()
        {
            if (Root == null)
            {
                Root = NewNode(null, "settings");
                Load(EngineData.Read("settings.xml", "settings"), Root);
            }
            return Root;
        }

        static void Load(XmlElement e, PARAM_TREE_ELEM* n)
        {
            foreach (XmlNode x in e.ChildNodes)
            {
                XmlElement c = x as XmlElement;
                if (c == null || c.Name != "node")
                    continue;
                PARAM_TREE_ELEM* child = NewNode(n, c.GetAttribute("name"));
                CStrings.Set(&child->NameForUser.Handle, c.GetAttribute("user_name"));
                if (c.HasAttribute("value"))
                {
                    CStrings.Set(&child->Value.Handle, c.GetAttribute("value"));
                    child->HasValue = 1;
                }
                Load(c, child);
            }
        }

        static void Save(XmlElement e, PARAM_TREE_ELEM* n)
        {
            for (PARAM_TREE_ELEM* c = (PARAM_TREE_ELEM*)NativeHeap.At(n->FirstChild); c != null; c = (PARAM_TREE_ELEM*)NativeHeap.At(c->NextSibling))
            {
                XmlElement x = e.OwnerDocument.CreateElement("node");
                x.SetAttribute("name", CStrings.Text(c->Name.Handle));
                if (CStrings.Text(c->NameForUser.Handle).Length > 0)
                    x.SetAttribute("user_name", CStrings.Text(c->NameForUser.Handle));
                if (c->HasValue != 0)
                    x.SetAttribute("value", CStrings.Text(c->Value.Handle));
                e.AppendChild(x);
                Save(x, c);
            }
        }

        internal static void Save()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("settings"));
            Save(doc.DocumentElement, GetRoot());
            doc.Save(Path.Combine(EngineData.Folder, "settings.xml"));
        }

        /// <summary>
        /// A new last child of the parent.
        /// </summary>
        static PARAM_TREE_ELEM* NewNode(PARAM_TREE_ELEM* parent, string name)
        {
            PARAM_TREE_ELEM* n = (PARAM_TREE_ELEM*)NativeHeap.Alloc(sizeof(PARAM_TREE_ELEM));
            CStrings.Set(&n->Name.Handle, name);
            if (parent == null)
                return n;
            n->Parent = NativeHeap.Handle(parent);
            PARAM_TREE_ELEM* last = (PARAM_TREE_ELEM*)NativeHeap.At(parent->FirstChild);
            if (last == null)
                parent->FirstChild = NativeHeap.Handle(n);
            else
            {
                while (last->NextSibling != 0)
                    last = (PARAM_TREE_ELEM*)NativeHeap.At(last->NextSibling);
                last->NextSibling = NativeHeap.Handle(n);
            }
            return n;
        }

        /// <summary>
        /// The node at the path below n; missing nodes are made when create is set, else null.
        /// </summary>
        internal static PARAM_TREE_ELEM* Walk(PARAM_TREE_ELEM* n, string path, bool create)
        {
            foreach (string name in (path ?? "").Split(new char[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries))
            {
                PARAM_TREE_ELEM* c = (PARAM_TREE_ELEM*)NativeHeap.At(n->FirstChild);
                while (c != null && CStrings.Text(c->Name.Handle) != name)
                    c = (PARAM_TREE_ELEM*)NativeHeap.At(c->NextSibling);
                if (c == null && !create)
                    return null;
                n = c != null ? c : NewNode(n, name);
            }
            return n;
        }
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// The plugin's node of that scope in the settings tree, made when missing; null for an
    /// unknown scope.
    /// </summary>
    internal static PARAM_TREE_ELEM* GetPluginSettingsNode(string unique_id, int scope)
    {
        string path;
        if (scope == (int)Solrovan.Plugins.SettingsScope.PluginPersonal)
            path = "users/" + EngineData.UserLogin + "/plugins/" + unique_id;
        else if (scope == (int)Solrovan.Plugins.SettingsScope.PluginShared)
            path = "plugins/" + unique_id;
        else
            return null;
        lock (typeof(SettingsTree))
        {
            PARAM_TREE_ELEM* n = SettingsTree.Walk(SettingsTree.GetRoot(), path, true);
            SettingsTree.Save();
            return n;
        }
    }

    internal static sbyte* ParamTreeGetValue(PARAM_TREE_ELEM* node, string path)
    {
        lock (typeof(SettingsTree))
        {
            PARAM_TREE_ELEM* n = SettingsTree.Walk(node, path, false);
            return n == null || n->HasValue == 0 ? null : CStrings.Chars(n->Value.Handle);
        }
    }

    internal static void ParamTreeSetValue(PARAM_TREE_ELEM* node, string path, string value)
    {
        lock (typeof(SettingsTree))
        {
            PARAM_TREE_ELEM* n = SettingsTree.Walk(node, path, true);
            CStrings.Set(&n->Value.Handle, value);
            n->HasValue = 1;
            SettingsTree.Save();
        }
    }

    /// <summary>
    /// The node at the path, made when missing; a non-empty name for the user replaces its own.
    /// </summary>
    internal static PARAM_TREE_ELEM* ParamTreeAddNode(PARAM_TREE_ELEM* node, string path, string name_for_user)
    {
        lock (typeof(SettingsTree))
        {
            PARAM_TREE_ELEM* n = SettingsTree.Walk(node, path, true);
            if (!string.IsNullOrEmpty(name_for_user))
                CStrings.Set(&n->NameForUser.Handle, name_for_user);
            SettingsTree.Save();
            return n;
        }
    }

    internal static PARAM_TREE_ELEM* ParamTreeFind(PARAM_TREE_ELEM* node, string path)
    {
        lock (typeof(SettingsTree))
            return SettingsTree.Walk(node, path, false);
    }

    internal static PARAM_TREE_ELEM* ParamTreeFirstChild(PARAM_TREE_ELEM* node)
    {
        return (PARAM_TREE_ELEM*)NativeHeap.At(node->FirstChild);
    }

    internal static PARAM_TREE_ELEM* ParamTreeNext(PARAM_TREE_ELEM* node)
    {
        return (PARAM_TREE_ELEM*)NativeHeap.At(node->NextSibling);
    }
}
