/*
 * Walks parameter tree elements from a root node pointer and wraps the current native element in a
 * new ParamTreeVC on each read. It starts before the first element, with no current node and
 * AtHead set, and Reset returns to that state.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Solrovan
{
    #region ParamContainerEnumerator

    unsafe internal partial class ParamContainerEnumer : IEnumerator, IDisposable
    {
        PARAM_TREE_ELEM* RootNode;
        PARAM_TREE_ELEM* CurrentNode;
        bool AtHead;

        /// <summary>
        /// Yields null while positioned before the first element, and a new wrapper object on every
        /// read.
        /// </summary>
        public virtual object Current { get { return (CurrentNode != null) ? new ParamTreeVC(CurrentNode) : null; } }

        #region Construction

        /// <summary>
        /// Internal use only.
        /// </summary>
        /// <param name="node"></param>
        public ParamContainerEnumer(PARAM_TREE_ELEM* node)
        {
            RootNode = node;
            CurrentNode = null; AtHead = true;
        }

        #endregion

        public virtual void Reset() { CurrentNode = null; AtHead = true; }

        /// <summary>
        /// Releases nothing, because the enumerator does not own the tree nodes it points to.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { }

        ~ParamContainerEnumer() { Dispose(false); }

        public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this); }
    }

    #endregion
}
