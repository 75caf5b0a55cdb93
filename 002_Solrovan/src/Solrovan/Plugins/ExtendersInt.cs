/*
 * Defines extension points and the objects that host their extenders. An ExtensionPoint names an
 * interface, checks extender types against it and builds a method table keyed by method name and
 * argument count; CallMethod uses that table to invoke members by name. CreateInstance hands off
 * to PluginManager, which creates one plugin per recorded extender with an ExtensionPointInstance
 * as the site. That instance keeps the plugins in a locked list and drops each one when it is shut
 * down. The Extender attribute marks classes for PluginManager's assembly scan, and
 * OrphanPluginSite is an ownerless site whose settings are looked up by its id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using Solrovan.Sys;
using Solrovan;

namespace Solrovan.Plugins
{
    public class ExtenderInfo
    {
        public Type ExtenderType;

        public ExtenderInfo(Type extender_type)
        {
            ExtenderType = extender_type;
        }
    }

    /// <summary>
    /// Serves as the site of every extender created for one point, so it implements the
    /// multi-plugin callbacks and keeps the plugins in creation order.
    /// </summary>
    public class ExtensionPointInstance: IMultiPluginSite, IEnumerable
    {
        string _UniqueId;
        ExtensionPoint _Point;

        List<IBasePlugin> Extenders;

        public ExtensionPointInstance(ExtensionPoint point, string unique_id)
        {
            Extenders = new List<IBasePlugin>();
            _Point = point;
            // Without an id, the interface type's name is used: for a point named Menu with
            // interface type App.IMenu, the id is Menu.App.IMenu.
            if (unique_id == null)
                unique_id = point.InterfaceType.ToString();
            _UniqueId = point.Name + "." + unique_id;
        }

        /// <summary>
        /// Reads always yield null and writes are dropped.
        /// </summary>
        public virtual Object this[string name]
        {
            get
            {
                Object res = null;
                
                res = null; 

                return res;
            }

            set
            {
             }
        }


        public virtual string UniqueId
        {
             get
             {
                   String res;

                   res = _UniqueId; 

                   return res;
             }
        }


        public ExtensionPoint Point
        {
             get
             {
                   ExtensionPoint res;

                   res = _Point; 

                   return res;
             }
        }

        public int ExtenderCount
        {
            get
            {
                int cnt;

                cnt = Extenders.Count;

                return cnt;
            }
        }

        public virtual void OnCreatePlugin(IBasePlugin created_plugin)
        {
            using (new Lock(Extenders))
            {
                Extenders.Add(created_plugin);
            }
        }

        /// <summary>
        /// Does nothing; for sites of this kind, PluginWithSite.Shutdown calls the overload that
        /// names the plugin.
        /// </summary>
        public void OnShutdownPlugin()
        {
        }

        public virtual void OnShutdownPlugin(IBasePlugin shuted_down)
        {
            using (new Lock(Extenders))
            {
                Extenders.Remove(shuted_down);
            }
        }

        /// <summary>
        /// The enumerator reads the live list, not a copy, and locks only one step at a time. This
        /// is why PluginManager.CloseExtensionPoint copies the plugins before shutting them down.
        /// </summary>
        public virtual IEnumerator GetEnumerator()
        {
            IEnumerator enu;

            enu = new Enumer(Extenders);

            return enu;
        }

        /// <summary>
        /// Each extender is shut down through PluginManager, which removes it from this list via
        /// OnShutdownPlugin; the final Clear empties whatever remains.
        /// </summary>
        public void Close()
        {
            PluginManager.CloseExtensionPoint(this);

            using (new Lock(Extenders))
            {
                Extenders.Clear();
            }
        }

        /// <summary>
        /// object_index is a position in creation order, and an out-of-range index makes the List
        /// indexer throw. The call goes through the point's table, so name and args.Count must
        /// match an interface method; otherwise a logged assertion is raised and null is returned.
        /// </summary>
        public object CallMethod(int object_index, string name, List<object> args)
        {
            object res;
            IBasePlugin target;

            using (new Lock(Extenders))
                target = Extenders[object_index];
            res = _Point.CallMethod(target, name, args.ToArray());

            return res;
        }

        private class Enumer: IEnumerator
        {
            List<IBasePlugin> Extenders;
            int Pos;

            public Enumer(List<IBasePlugin> extenders)
            {
                Pos = -1;
                Extenders = extenders;
            }

            public virtual object Current
            {
                get
                {
                    object res;

                    using (new Lock(Extenders))
                        res = Extenders[Pos];

                    return res;
                }
            }

            /// <summary>
            /// Pos starts at -1, so the first MoveNext moves to 0; the count is read again on every
            /// step.
            /// </summary>
            public virtual bool MoveNext()
            {
                bool res;
                int cnt;

                using (new Lock(Extenders))
                {
                    cnt = Extenders.Count;
                    Pos++;
                    res = (Pos < cnt);
                }

                return res;
            }

            public virtual void Reset()
            {
                Pos =  -1;
            }
        }
    }

    public class ExtensionPoint
    {
        string _Name;
        Type _InterfaceType;
        List<ExtenderInfo> _ExtendersInfo;
        bool _Defined;

        /// <summary>
        /// Key for the method table. Struct default equality compares both fields, so overloads
        /// with the same name and argument count map to one key.
        /// </summary>
        public struct EPMethodInfo
        {
            public string MethodName;
            public int ArgCount;
        }

        Dictionary<EPMethodInfo, System.Reflection.MethodInfo> InterfaceMethods;

        /// <summary>
        /// the instance was defined later or not yet, use only for extenders
        /// </summary>
        internal ExtensionPoint(string name)
        {
            _Name = name;
            _InterfaceType = null;
            _ExtendersInfo = new List<ExtenderInfo>();
            _Defined = false;
            InterfaceMethods = new Dictionary<EPMethodInfo, System.Reflection.MethodInfo>();
        }

        /// <summary>
        /// A public point registers itself with PluginManager as soon as it is constructed.
        /// Building two with the same name logs an assertion and leaves the first in the registry.
        /// </summary>
        public ExtensionPoint(string name, Type int_type)
        {
            _Name = name;
            _InterfaceType = int_type;
            _ExtendersInfo = new List<ExtenderInfo>();
            _Defined = true;

            InterfaceMethods = new Dictionary<EPMethodInfo, System.Reflection.MethodInfo>();

            PluginManager.DefineExtensionPoint(this);
        }


        /// <summary>
        /// DEFINE NEW EXTENSION POINT
        /// </summary>
        internal void Define()
        {
            List<Type> ifs;
            System.Reflection.MethodInfo[] metods;
            Type cur_type;
            System.Reflection.MethodInfo def;
            Exception exc;

            EPMethodInfo nfo;

            def = null;
            exc = null;

            // A point without an interface type stays undefined and keeps an empty method table.
            if (_InterfaceType == null)
            {
                FentetorException.AssertAndLog("EP was not defined correctly! Null type!", null);
                return;
            }

            _Defined = true;

            // collect all methods from interfaces for safe invoking

            ifs = new List<Type>();
            // Reflection on an interface returns only the methods it declares, so inherited
            // interfaces are added and scanned first. Take IB : IA, where IA has Run(int) and IB
            // has Run(string): the key Run/1 goes to IA.Run, and IB's method is logged as a
            // duplicate and left out. Property accessors such as get_Name are included too.
            ifs.AddRange(_InterfaceType.GetInterfaces());
            ifs.Add(_InterfaceType);

            foreach (Type type in ifs)
            {
                cur_type = type;
                metods = cur_type.GetMethods();

                foreach (System.Reflection.MethodInfo mi in metods)
                {
                    nfo.MethodName = mi.Name;
                    nfo.ArgCount = mi.GetParameters().Length;
                    
                    try
                    {
                        InterfaceMethods.Add(nfo, mi);
                    }
                    catch (Exception e)
                    {
                        exc = e;
                        FentetorException.AssertAndLog("Can't add to InterfaceMethods. Duplicated name and arg count?", e);
                    }
                }
            }

        }

        /// <summary>
        /// Lookup is by name and argument count only, not by argument types. A miss logs and
        /// returns null; exceptions thrown by the target arrive wrapped in
        /// TargetInvocationException.
        /// </summary>
        internal object CallMethod(object @object, string name, object[] args)
        {
            object res;
            EPMethodInfo nfo;
            System.Reflection.MethodInfo def = null;

            nfo.ArgCount = args.Length;
            nfo.MethodName = name;
            
            def = null;
            InterfaceMethods.TryGetValue(nfo, out def);

            if (def == null)
            {
                int ac = nfo.ArgCount;
                FentetorException.AssertAndLog("No method:" + name + " with " + ac.ToString() + " args", null);
                res = null;
            }
            else
            {
                res = def.Invoke(@object, args);
            }

            return res;
        }

        public bool IsDefined()
        {
            bool res;

            res = _Defined;

            return res;
        }


        // the name of extension point
        public virtual string Name
        {
             get
             {
                   String res;

                   res = _Name; 

                   return res;
             }
        }

        public virtual Type InterfaceType
        {
             get
             {
                   Type res;

                   res = _InterfaceType; 

                   return res;
             }
        }

        public List<ExtenderInfo> ExtendersInfo
        {
            get
            {
                List<ExtenderInfo> res;

                res = _ExtendersInfo;

                return res;
            }
        }

        // add new extender. 
        public void AddExtender(ExtenderInfo extender)
        {
            if (extender == null || extender.ExtenderType == null)
            {
                FentetorException.AssertAndLog("Empty extender!", null);
                return;
            }

            // Checks run only when the interface is known. A placeholder point takes any non-null
            // type, and its entries are checked later when CopyExtenders adds them again.
            // GetInterfaces includes inherited interfaces, so implementing a derived interface is
            // enough. A rejected type is logged and left out.
            if (_InterfaceType != null)
            {
                if (Array.IndexOf(extender.ExtenderType.GetInterfaces(), _InterfaceType) < 0)
                {
                    FentetorException.AssertAndLog("Extender of type " + extender.ExtenderType.FullName + " does not implements " + _InterfaceType.FullName, null);
                    return;
                }

                if (Array.IndexOf(extender.ExtenderType.GetInterfaces(), typeof(IBasePlugin)) < 0)
                {
                    FentetorException.AssertAndLog("Extender of type " + extender.ExtenderType.FullName + " does not implements IBasePlugin", null);
                    return;
                }
            }


            _ExtendersInfo.Add(extender);
        }

        /// <summary>
        /// Goes through AddExtender rather than copying the list, so entries gathered by a
        /// placeholder are checked against this point's interface.
        /// </summary>
        public void CopyExtenders(ExtensionPoint other)
        {
            ExtenderInfo ei = null;

            foreach (ExtenderInfo nfo in other._ExtendersInfo)
            {
                ei = nfo;
                this.AddExtender(ei);
            }
        }

        public ExtensionPointInstance CreateInstance(string instance_id)
        {
            ExtensionPointInstance epi;
            epi = PluginManager.CreateExtensionPointInstance(this, instance_id);
            return epi;
        }
    }

    /// <summary>
    /// Several attributes on one class register it with several points.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] 
        // multiuse attribute
    public class Extender : System.Attribute
    {
        private string _ExtensionPointName;

        public Extender(string extention_point_name)
        {
            _ExtensionPointName = extention_point_name;
        }


        public virtual string ExtensionPointName
        {
             get
             {
                   String res;

                   res = _ExtensionPointName; 

                   return res;
             }
        }
    }

    /// <summary>
    /// the plugin has no owner. Lets use this to wrap objects like persistable
    /// </summary>
    class OrphanPluginSite: IPluginSite, IPluginSitePersist
    {
        private string _UniqueId;

        public OrphanPluginSite(string uid)
        {
            _UniqueId = uid;
        }

        /// <summary>
        /// Reads give null, and any write throws FentetorException naming the property.
        /// </summary>
        public virtual Object this[string name]
        {
            get
            {
                Object res = null;
                res = null;

                return res;
            }

            set
            {
                throw new FentetorException("Attempt to set unknown property:" + name);
            }
        }

        public virtual String UniqueId
        {
             get
             {
                   String res;
                   res = _UniqueId; 
                   return res;
             }
        }

        /// <summary>
        /// Creation and shutdown notices are ignored, since nothing owns the plugin.
        /// </summary>
        public virtual void OnCreatePlugin(IBasePlugin b)
        {
        }

        public virtual void OnShutdownPlugin()
        {
        }

        /// <summary>
        /// Settings are found by the site's unique id and the requested scope.
        /// </summary>
        public virtual IValueContainer GetSettingsNode(SettingsScope scope)
        {
            IValueContainer res;

            res = SiteHelper.GetSettingsNode(this.UniqueId, scope);

            return res;
        }
    }
}
