// Stands in for the native broadcast engine: its memory. The engine's records are native blocks;
// a CStringA slot in them is a 4-byte handle into the engine's string table, and a list link holds
// the 4-byte handle of the record it points at, so the records keep their 32-bit layout on a
// 64-bit runtime.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SolrovanEngine;

namespace SolrovanEngine
{
    /// <summary>
    /// The engine's CStringA texts by handle, each with its native ANSI copy. Handle 0 is the
    /// empty string.
    /// </summary>
    internal static unsafe class CStrings
    {
        static readonly Dictionary<int, KeyValuePair<string, IntPtr>> Table = new Dictionary<int, KeyValuePair<string, IntPtr>>();
        static readonly IntPtr Empty = Marshal.StringToHGlobalAnsi("");
        static int Last;

        public static sbyte* Chars(int handle)
        {
            lock (Table)
            {
                KeyValuePair<string, IntPtr> s;
                return (sbyte*)(Table.TryGetValue(handle, out s) ? s.Value : Empty);
            }
        }

        public static string Text(int handle)
        {
            lock (Table)
            {
                KeyValuePair<string, IntPtr> s;
                return Table.TryGetValue(handle, out s) ? s.Key : "";
            }
        }

        /// <summary>
        /// Gives the slot a new text; the old native copy is freed.
        /// </summary>
        public static void Set(int* slot, string text)
        {
            lock (Table)
            {
                KeyValuePair<string, IntPtr> s;
                if (Table.TryGetValue(*slot, out s))
                    Marshal.FreeHGlobal(s.Value);
                else
                    *slot = ++Last;
                Table[*slot] = new KeyValuePair<string, IntPtr>(text ?? "", Marshal.StringToHGlobalAnsi(text ?? ""));
            }
        }

        public static void Free(int* slot)
        {
            lock (Table)
            {
                KeyValuePair<string, IntPtr> s;
                if (Table.TryGetValue(*slot, out s))
                {
                    Marshal.FreeHGlobal(s.Value);
                    Table.Remove(*slot);
                }
                *slot = 0;
            }
        }
    }

    /// <summary>
    /// The engine's native records: zeroed blocks, each with a 4-byte handle for list links.
    /// </summary>
    internal static unsafe class NativeHeap
    {
        static readonly Dictionary<int, IntPtr> Blocks = new Dictionary<int, IntPtr>();
        static readonly Dictionary<IntPtr, int> Handles = new Dictionary<IntPtr, int>();
        static int Last;

        public static void* Alloc(int size)
        {
            IntPtr p = Marshal.AllocHGlobal(size);
            for (int t = 0; t < size; ++t)
                ((byte*)p)[t] = 0;
            lock (Blocks)
            {
                Blocks[++Last] = p;
                Handles[p] = Last;
            }
            return (void*)p;
        }

        public static void Free(void* p)
        {
            lock (Blocks)
            {
                int h;
                if (!Handles.TryGetValue((IntPtr)p, out h))
                    return;
                Handles.Remove((IntPtr)p);
                Blocks.Remove(h);
            }
            Marshal.FreeHGlobal((IntPtr)p);
        }

        public static int Handle(void* p)
        {
            if (p == null)
                return 0;
            lock (Blocks)
                return Handles[(IntPtr)p];
        }

        public static void* At(int handle)
        {
            IntPtr p;
            lock (Blocks)
                return handle != 0 && Blocks.TryGetValue(handle, out p) ? (void*)p : null;
        }
    }

    /// <summary>
    /// The engine's two-way lists (CList2): the list record holds the first element's handle and
    /// the count; an element's link, at a fixed offset in it, holds its neighbours' handles.
    /// </summary>
    internal static unsafe class NativeLists
    {
        public static void Append(CList2Base* list, void* element, int link_offset)
        {
            List<IntPtr> all = Elements(list, link_offset);
            void* last = all.Count == 0 ? null : (void*)all[all.Count - 1];
            CList2ElBs* link = (CList2ElBs*)((byte*)element + link_offset);
            link->Prev = NativeHeap.Handle(last);
            link->Next = 0;
            if (last == null)
                list->Head = NativeHeap.Handle(element);
            else
                ((CList2ElBs*)((byte*)last + link_offset))->Next = NativeHeap.Handle(element);
            list->Count++;
        }

        public static List<IntPtr> Elements(CList2Base* list, int link_offset)
        {
            List<IntPtr> all = new List<IntPtr>();
            for (byte* e = (byte*)NativeHeap.At(list->Head); e != null; e = (byte*)NativeHeap.At(((CList2ElBs*)(e + link_offset))->Next))
                all.Add((IntPtr)e);
            return all;
        }

        /// <summary>
        /// Empties the list; the elements are the caller's to free.
        /// </summary>
        public static List<IntPtr> Clear(CList2Base* list, int link_offset)
        {
            List<IntPtr> all = Elements(list, link_offset);
            list->Head = 0;
            list->Count = 0;
            return all;
        }
    }
}

internal unsafe partial class Module1
{
    internal static sbyte* GetAtlStringBuffer(AtlStringBuffer* s) { return CStrings.Chars(s->Handle); }

    internal static sbyte* GetAtlStringChars(AtlStringRef* s) { return CStrings.Chars(s->Handle); }

    internal static sbyte* grn(AtlStringRef* s) { return CStrings.Chars(s->Handle); }

    internal static void SetAtlStringBuffer(AtlStringBuffer* s, string text) { CStrings.Set(&s->Handle, text); }

    internal static void SetAtlStringRef(AtlStringRef* s, string text) { CStrings.Set(&s->Handle, text); }
}
