/*
 * Loads plugin code from a file and turns one chosen exported type into a live plugin object. Load
 * compiles .cs or .vb sources through CompileFile with a C# or Visual Basic CodeDom provider, or
 * loads any other file with Assembly.LoadFrom. It then stores the result on the instance and hands
 * it to PluginManager.SearchForExtentions. FindTypes and CheckType filter public types by full
 * name and by required base types. The static CreatePluginObject overloads and GetClassList each
 * load through a fresh ScriptAssembly, and creating a plugin runs the public parameterless
 * constructor and then SetSite.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

using Microsoft.CSharp;
using Microsoft.VisualBasic;

using Solrovan;
using Solrovan.Plugins;
using Solrovan.Sys;

using Managed.interop;

#region ManagedEnv
namespace Managed.interop {
    /// <summary>
    /// Manages an unmanaged context
    /// </summary>
    internal class marshal_context : IDisposable {
        #region Member data

        /// <summary>
        /// Objects released together when the context is disposed; the class has no method that
        /// adds to this internal list, so other code in the assembly fills it, and entries that do
        /// not implement IDisposable are kept but ignored.
        /// </summary>
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        #endregion Member data

        #region Constructors and destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="marshal_context"/> class.
        /// </summary>
        public marshal_context() {
        }

        #endregion Constructors and destructor

        #region IDisposable

        /// <summary>
        /// Disposes entries in list order; `as` turns null entries and non-disposable objects into
        /// null, and those are skipped. If one entry's Dispose throws, the loop stops and later
        /// entries stay undisposed; the list is not emptied afterwards.
        /// </summary>
        private void this_destructor_implementation() {
            IDisposable dispose_me;
            Object o = null;

            for (LinkedList<object>.Enumerator iterator = _clean_up_list.GetEnumerator();
                 iterator.MoveNext(); )
            {
                o = iterator.Current;
                dispose_me = o as IDisposable;
                if (dispose_me != null) {
                    dispose_me.Dispose();
                }
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b) {
            if (b) {
                this_destructor_implementation();
            }
        }
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion IDisposable
    }

    /// <summary>
    /// Wraps a native sbyte buffer; both Dispose(true) and Dispose(false) end in the same release
    /// step, which hands a non-null _ptr to Module1.grv and skips a null one.
    /// </summary>
    internal class NativeBuffer : context_node_base, IDisposable {
        unsafe private sbyte* _ptr;
        private void this_destructor_implementation() {
            this_finalizer_implementation();
        }

        unsafe private void this_finalizer_implementation() {
            if (_ptr != null)
                Module1.grv(_ptr);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b) {
            if (b) {
                this_destructor_implementation();
            } else {
                this_finalizer_implementation();
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Copies a managed string into unmanaged UTF-16 memory and publishes a char pointer to it;
    /// that pointer is valid only until this object is disposed.
    /// </summary>
    internal class MarshaledString : context_node_base, IDisposable {
        nint _ip;

        /// <summary>
        /// StringToHGlobalUni allocates two bytes per character plus a two-byte terminating null,
        /// so "abc" takes 8 bytes; a null string gives IntPtr.Zero and thus a null char pointer.
        /// _to_object must point to writable storage.
        /// </summary>
        public unsafe MarshaledString(System.Char** _to_object, System.String _from_object) {
            System.IntPtr ip = System.Runtime.InteropServices.Marshal.StringToHGlobalUni(_from_object);
            this._ip = ip;
            (*_to_object) = (System.Char*)((System.IntPtr)this._ip).ToPointer();
        }

        private void this_destructor_implementation() {
            this_finalizer_implementation();
        }

        /// <summary>
        /// Resetting _ip to zero turns a second Dispose into a no-op instead of freeing the same
        /// block twice.
        /// </summary>
        private void this_finalizer_implementation() {
            if (this._ip != System.IntPtr.Zero) {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(this._ip);
                this._ip = System.IntPtr.Zero;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool b) {
            if (b) {
                this_destructor_implementation();
            } else {
                this_finalizer_implementation();
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

}
#endregion ManagedEnv

partial class ScriptAssembly {
    /// <summary>
    /// Null until a Load succeeds; Load clears it first, so a failed load leaves IsLoaded reporting
    /// false.
    /// </summary>
    Assembly LoadedAssembly;
    String SourceFile;

    public ScriptAssembly() {
        LoadedAssembly = null;
    }

    /// <summary>
    /// The extension test ignores case, so "Plugin.CS" is compiled like "plugin.cs"; every other
    /// extension, including .dll or none, goes to Assembly.LoadFrom. Failures surface as
    /// exceptions, never as a null return.
    /// </summary>
    public Assembly Load(String source_file)
    {
        Assembly assembly = null;
        String extension = null;
        Dictionary<string, string> provider_options = null;
        CodeDomProvider provider = null;

        String AppBase = null;
        Boolean is_cs, is_vb;

        String directive = "";
        Exception vb_cs_compile_exception = null, load_excp = null;

        LoadedAssembly = null;

        extension = null;
        try {
            extension = System.IO.Path.GetExtension(source_file);
        }
        catch (Exception ex) {
            // A failed extension lookup is logged and treated as an empty extension, which routes
            // the file to the LoadFrom branch.
            int l = 541; DebugLog.DoDbgLog("ERR_MSG", "ASSERT", ".\\ManagedPlugin.cpp Line:" + l.ToString() + " " + "Path::GetExtension failed", EVT_LOG_TYPE.DL_NONE);
            extension = "";
        }

        AppDomain current_domain = Thread.GetDomain();

        AppBase = current_domain.BaseDirectory;

        // Relative paths are joined to the application domain's base directory and normalized
        // through a file Uri, so with base C:\App\ the argument ..\p\a.cs becomes C:\p\a.cs;
        // rooted paths pass unchanged.
        if (!Path.IsPathRooted(source_file)) {
            source_file = Path.Combine(AppBase, source_file);
            source_file = new Uri(source_file).LocalPath;
        }

        is_cs = extension.Equals(".cs", StringComparison.CurrentCultureIgnoreCase);
        is_vb = extension.Equals(".vb", StringComparison.CurrentCultureIgnoreCase);

        assembly = null;

        if (is_cs || is_vb) {
            provider = null;
            provider_options = null;
            provider_options = new Dictionary<string, string>();
            provider_options.Add("CompilerVersion", "v3.5");
            if (is_cs) {
                provider = new CSharpCodeProvider(provider_options);
            } else {
                provider = new VBCodeProvider(provider_options);
            }

            directive = "";
            // Compile errors are wrapped in FentetorException and load errors below in
            // FentetorAssException, so callers can tell the two failures apart by exception type.
            try {
                assembly = CompileFile(provider, source_file);
            }
            catch (Exception compile_exception) {
                vb_cs_compile_exception = compile_exception;
                throw new FentetorException("Compilation failed: " + source_file, vb_cs_compile_exception);
            }
        } else {
            try {
                assembly = Assembly.LoadFrom(source_file);
            }
            catch (Exception ex) {
                load_excp = ex;
                throw new FentetorAssException("Load failed: " + source_file, load_excp);
            }
        }

        if (assembly == null) {
            throw new FentetorException("No assembly was compiled or loaded");
        }
        DebugLog.DoDbgLog("MAIN", "Plugins", "Assembly successfully loaded:" + source_file);
        LoadedAssembly = assembly;
        SourceFile = source_file;
        // Runs on every successful Load, including the throwaway loads made by the static
        // CreatePluginObject and GetClassList.
        PluginManager.SearchForExtentions(SourceFile, LoadedAssembly);
        return LoadedAssembly;
    }

    /// <summary>
    /// Scans only public types. A null or empty name disables the name filter; otherwise FullName
    /// must match exactly and case-sensitively, so "Plugins.Echo" does not match a type named only
    /// "Echo". With neither a name nor base types it logs and returns an empty list.
    /// </summary>
    static List<Type> FindTypes(Assembly ass, String name, List<Type> base_types) 
    {
        int l; 
        List<Type> type_list = null;
        Type[] types = null;
        Type t = null;

        type_list = new List<Type>();
        if (string.IsNullOrEmpty(name)) {
            if (base_types == null || base_types.Count == 0) {
                int line = 514;
                DebugLog.DoDbgLog("ERR_MSG", "ASSERT", ".\\ManagedPlugin.cpp Line:" + line.ToString() + " " + "ScriptAssembly::FindType - no condition", EVT_LOG_TYPE.DL_NONE);
                return type_list;
            }
        }
        // "For best performance, call GetExportedTypes before you make any calls to Assembly.GetType or Assembly.GetTypes." 
        types = ass.GetExportedTypes();
        for (l = 0; l < types.Length; l++) {
            t = types[l];
            if (name != null) {
                if (name != string.Empty) {
                    if (t.FullName != name)
                        continue;
                }
            }

            if (!CheckType(t, base_types))
                continue;

            type_list.Add(t);
        }
        return type_list;
    }

    /// <summary>
    /// Every entry in base_types must hold: an interface must appear in GetInterfaces, which
    /// includes inherited ones, and a class must be a strict base, since IsSubclassOf is false for
    /// the type itself. Any other entry rejects all types. A null or empty list accepts everything.
    /// For example, {IBasePlugin, IConfigMember} keeps only types implementing both.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    static bool CheckType(Type pretender, List<Type> base_types)
    {
    	if (pretender == null)
            return false;
        if (base_types == null)
            return true;
        foreach (Type t in base_types) {
            Boolean ok = false;
            if (t.IsInterface) {
                Type[] ifs = pretender.GetInterfaces();
                int l;
                for (l = 0; l < ifs.Length; l++) {
                    Type @if = ifs[l];
                    if (@if == t) {
                        ok = true;
                        break;
                    }
                }
            } else if (t.IsClass) {
                ok = pretender.IsSubclassOf(t);
            }
            if (!ok)
                return false;
        }
        return true;
    }
    /// <summary>
    /// Needs a public parameterless constructor; the caller only receives an object whose SetSite
    /// returned normally.
    /// </summary>
    public static IBasePlugin CreatePluginObject(Type target_type, IPluginSite site)
    {
        ConstructorInfo constructor = null;
        IBasePlugin plugin = null;
        Exception ex = null, site_exception = null;

        // only default constructor supported
        constructor = target_type.GetConstructor(Type.EmptyTypes);
        if (constructor == null || !constructor.IsPublic)
            throw new FentetorException("No default constructor available");

        plugin = null;
        try {
            // Invoke wraps constructor exceptions in TargetInvocationException, and a type not
            // implementing IBasePlugin fails the cast here; both end up inside
            // FentetorAssException.
            plugin = (IBasePlugin)constructor.Invoke(null);
        }
        catch (Exception constructor_excp) {
            ex = constructor_excp;
            throw new FentetorAssException(string.Concat("Constructor of plugin caused exception"), ex);
        }
        try {
            plugin.SetSite(site);
        }
        catch (Exception se) {
            site_exception = se;
            // When SetSite throws, a disposable plugin is disposed before the wrapped error is
            // rethrown, so no half-initialized object escapes.
            IDisposable d = plugin as IDisposable;
            if (d != null) {
                d.Dispose();
            }
            plugin = null;
            throw new FentetorAssException(string.Concat("SetSite() of plugin caused exception"), site_exception);
        }
        DebugLog.DoDbgLog("MAIN", "Plugins", "Object created. File:" + target_type.Assembly.CodeBase + ", class:" + target_type.FullName);
        return plugin;
    }
    /// <summary>
    /// Each call creates and loads a new ScriptAssembly, so repeated calls recompile or reload the
    /// file and rerun SearchForExtentions every time.
    /// </summary>
    public static IBasePlugin CreatePluginObject(String script_file, String name, IPluginSite host, List<Type> base_types)
    {
        ScriptAssembly script_assembly = null;

        script_assembly = new ScriptAssembly();
        script_assembly.Load(script_file);
        IBasePlugin p = script_assembly.CreatePluginObject(name, host, base_types);
        return p;
    }
    /// <summary>
    /// Requires a prior Load and a non-null host. The caller's base_types list is changed in place:
    /// IBasePlugin is inserted at the front when it is absent, which guarantees the later cast.
    /// Exactly one type must match; with class_name null and two exported plugin classes, it throws
    /// "More than one acceptable type found".
    /// </summary>
    private IBasePlugin CreatePluginObject(String class_name, IPluginSite host, List<Type> base_types)
    {
        List<Type> types = null;
        Type plugin_type = null;

        if (!IsLoaded())
            throw new FentetorAssException("Can't create plugin. No assembly loaded");
        if (host == null)
            throw new FentetorAssException("Can't create plugin. No site pointer");
        if (base_types == null) 
            base_types = new List<Type>();
        if (!base_types.Contains(typeof(IBasePlugin)))
            base_types.Insert(0, typeof(IBasePlugin));

        types = FindTypes(LoadedAssembly, class_name, base_types);
        if (types.Count == 0)
            throw new FentetorException("No plugin type found");
        if (types.Count != 1)
            throw new FentetorException("More than one acceptable type found");

        plugin_type = types[0];

        return CreatePluginObject(plugin_type, host);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    private bool IsLoaded()
    {
        bool res = (LoadedAssembly != null);
        return res;
    }
    /// <summary>
    /// Function returns matching classes included in the given library
    /// </summary>
    /// <param name="assembly">Path to the library</param>
    /// <param name="typenames">Array of interface names. Use NULL if you don't filter classes by interfaces</param>
    /// <returns>List of classes</returns>
    public static List<String> GetClassList(String assembly, String[] typenames)
    {
        // Filters in two passes. FindTypes keeps public IBasePlugin implementers, then each of
        // those must list every name in typenames among its interfaces.
        List<String> class_names = null;
        List<Type> by_interfaces_lookuped = null;

        List<Type> types_and_interfaces_lookuped = null;

        Assembly ass = null;
        Type type = null;
        ScriptAssembly holder = null;

        holder = new ScriptAssembly();
        ass = holder.Load(assembly);
        if (ass == null)
            return null;
        class_names = new List<String>();
        types_and_interfaces_lookuped = new List<Type>();
        by_interfaces_lookuped = new List<Type>();
        types_and_interfaces_lookuped.Add(typeof(IBasePlugin));
        by_interfaces_lookuped = FindTypes(ass, null, types_and_interfaces_lookuped);

        foreach (Type t in by_interfaces_lookuped) {
            Type[] ifs = t.GetInterfaces();
            // checking if all specified interfaces are implemented
            bool ok = true;
            // Names are compared against FullName case-sensitively. A null typenames becomes an
            // empty array and keeps every plugin class, while {"Solrovan.Plugins.IConfigMember"}
            // keeps only classes implementing that interface.
            foreach (String tn in typenames ?? new String[0]) {
                bool found = false;
                foreach (Type at in ifs) {
                    if (at.FullName == tn) {
                        found = true;
                        break;
                    }
                }
                if (!found) {
                    ok = false;
                    break;
                }
            }
            if (!ok)
                continue;
            class_names.Add(t.FullName);
        }
        return class_names;
    }
}
