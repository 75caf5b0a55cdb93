/*
 * Declares an ImChronos implementation whose constructor adds nothing to the base.
 */
namespace Solrovan.Sys {
    internal partial class FentetorChronosImpl : ImChronos {
        
        public FentetorChronosImpl() : 
                base() {
        }
    }
}
