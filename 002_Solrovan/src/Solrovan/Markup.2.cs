using System;

namespace Solrovan
{
    public unsafe partial class Markup
    {
        /// <summary>
        /// Set only for copies made by Clone; a markup over an element's own info frees nothing.
        /// </summary>
        private bool OwnsInfo;

        public object Clone()
        {
            Markup m = new Markup(Module1.FonoInfoClone(MarkupInfo));
            m.OwnsInfo = true;
            return m;
        }

        private void DisposeResources()
        {
            if (OwnsInfo && MarkupInfo != null)
                Module1.FonoInfoDelete(MarkupInfo);
            MarkupInfo = null;
        }

        private void FinalizeResources()
        {
            DisposeResources();
        }
    }
}
