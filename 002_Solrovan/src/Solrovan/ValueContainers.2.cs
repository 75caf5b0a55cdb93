/*
 * Gives path-based get, set, create and find over two native trees: NcNodeVC over NC_NODE and
 * ParamTreeVC over the parameter tree. An enumerator walks a parameter node and then its children.
 * Values cross as strings: set converts with the invariant culture, and get returns the text or
 * null. Each container call first requires a root node and throws FentetorException without one.
 */
namespace Solrovan {
 using System;
 using System.Globalization;

unsafe internal partial class NcNodeVC {
 /// <summary>
 /// Null when the value is absent.
 /// </summary>
 public unsafe virtual object GetValue (string path)
 {
   if (RootNode == null) 
     throw new FentetorException("NcNodeVC. No Root set");
   sbyte* v = Module1.ncnode_child_value(RootNode, path);
   return v == null ? null : new String(v);
 }
 public unsafe virtual void SetValue (string path, object value)
 {
   if (RootNode == null) 
     throw new FentetorException("NcNodeVC. No Root set");
   // Convert.ToString with the invariant culture writes 1.5 as "1.5" whatever the thread culture
   // is, and a null value becomes an empty string.
   Module1.ncnode_set_value(RootNode, path, Convert.ToString(value, CultureInfo.InvariantCulture));
 }
 /// <summary>
 /// Always appends a new child, so several children may share a name.
 /// </summary>
 public unsafe virtual IValueContainer CreateNode (string path, string name_for_user)
 {
   if (RootNode == null) 
     throw new FentetorException("NcNodeVC. No Root set");
   return new NcNodeVC(Module1.ncnode_add_child(RootNode, path, name_for_user ?? ""));
 }
 public unsafe virtual IValueContainer FindNode (string path)
 {
   if (RootNode == null) 
     throw new FentetorException("NcNodeVC. No Root set");
   NC_NODE* n = Module1.ncnode_child(RootNode, path);
   // A missing child gives null rather than a container over a null node.
   return n == null ? null : new NcNodeVC(n);
 }
}

unsafe internal partial class ParamTreeVC {
 public unsafe virtual object GetValue (string path)
 {
   if (RootNode == null) 
     throw new FentetorException("ParamTreeVC. No Root set");
   sbyte* v = Module1.ParamTreeGetValue(RootNode, path);
   return v == null ? null : new String(v);
 }
 public unsafe virtual void SetValue (string path, object value)
 {
   if (RootNode == null) 
     throw new FentetorException("ParamTreeVC. No Root set");
   // Same conversion as in NcNodeVC.SetValue: invariant culture, and null becomes an empty string.
   Module1.ParamTreeSetValue(RootNode, path, Convert.ToString(value, CultureInfo.InvariantCulture));
 }
 public unsafe virtual IValueContainer CreateNode (string path, string name_for_user)
 {
   if (RootNode == null) 
     throw new FentetorException("ParamTreeVC. No Root set");
   return new ParamTreeVC(Module1.ParamTreeAddNode(RootNode, path, name_for_user ?? ""));
 }
 public unsafe virtual IValueContainer FindNode (string path)
 {
   if (RootNode == null) 
     throw new FentetorException("ParamTreeVC. No Root set");
   PARAM_TREE_ELEM* n = Module1.ParamTreeFind(RootNode, path);
   // A path with no node gives null, not an empty container.
   return n == null ? null : new ParamTreeVC(n);
 }
}

unsafe internal partial class ParamContainerEnumer {
 /// <summary>
 /// The first step visits the root node itself, the next ones its children in order.
 /// </summary>
 public virtual bool MoveNext ()
 {
   // For a root R with children A and B, successive calls give R, A, B and then false. Past the
   // last child, CurrentNode stays null, and later calls keep returning false while the root is
   // not null.
   if (AtHead)
   {
     CurrentNode = RootNode;
     AtHead = false;
   }
   else if (CurrentNode == RootNode)
     CurrentNode = Module1.ParamTreeFirstChild(RootNode);
   else if (CurrentNode != null)
     CurrentNode = Module1.ParamTreeNext(CurrentNode);
   return CurrentNode != null;
 }
}
}
