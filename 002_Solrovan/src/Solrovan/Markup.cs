using System;
using System.Runtime.InteropServices;
using unsigned = System.UInt32;
using System.Security.Permissions;

namespace Solrovan
{
    public unsafe partial class Markup : ICloneable, IDisposable
    {
        #region CONSTANTS

        /// <summary>
        /// LabelId values are passed to the native calls as their ordinals, so the member order
        /// must match the native label indexes; ID_COUNT is the number of labels, not a label.
        /// </summary>
        public enum LabelId { ID_ROLL_IN, ID_ROLL_OUT, ID_FADE_IN, ID_FADE_OUT, ID_INTRO_1, ID_INTRO_2, ID_INTRO_3, ID_OUTRO, ID_START_THIS, ID_START_NEXT, ID_COUNT }

        #endregion


        #region FIELDS

        /// <summary>
        /// Every member dereferences this pointer without a null check, so it must stay valid for
        /// the object's whole lifetime.
        /// </summary>
        private FONO_INFO* MarkupInfo;

        #endregion


        #region PROPERTIES (get;set)

        /// <summary>Gibt die Abtastfrequenz in Hz an.</summary>
        public unsafe unsigned SamplingFrequency
        {
            get { return MarkupInfo->smplFreq; }
            set { MarkupInfo->smplFreq = value; }
        }

        /// <summary>Größe der Tondaten in Sampeln.</summary>
        public unsafe unsigned SmplTotalSize
        {
            get { return MarkupInfo->smplTotal; }
            set { MarkupInfo->smplTotal = value; }
        }

        /// <summary>Gets the playtime of the audio file in milliseconds.</summary>
        public unsafe unsigned Playtime { get { return fh_top_getplaytime_in_ms(MarkupInfo); } }

        /// <summary>Gets the updated runtime of the audio file in milliseconds.</summary>
        public unsafe unsigned Runtime { get { return fh_top_getruntime_in_ms(MarkupInfo); } }

        #endregion


        #region METHODS

        /// <summary>Liest einen Markierungs-Zeitpunkt aus.</summary>
        /// <param name="index">Der Typ der Markierung (eine der <see cref="LabelId"/>-Konstanten)</param>
        /// <returns>Der Zeitpunkt der Markierung in Samples oder <see cref="SR_NIL"/>.</returns>
        public unsafe int GetMark(LabelId index) { return fh_gettim(&MarkupInfo->li, (int)index, MarkupInfo->smplTotal); }

        /// <summary>Setzt einen existierenden Markierungs-Zeitpunkt.</summary>
        /// <param name="index">The label identifier.</param>
        /// <param name="value">The new position in samples, <see cref="SR_NIL"/>.</param>
        public unsafe void SetMark(LabelId index, int value) { fh_sztim(&MarkupInfo->li, (int)index, value, MarkupInfo->smplTotal); }

        #endregion


        #region CTOR/DTOR

        internal Markup(FONO_INFO* fi) { this.MarkupInfo = fi; }

        /// <summary>Internal use only.</summary>
        internal unsafe FONO_INFO* GetFonoInfo() { return MarkupInfo; }

        /// <summary>
        /// Explicit disposal calls DisposeResources, while the finalizer path calls
        /// FinalizeResources instead.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) { if (disposing) { DisposeResources(); } else { FinalizeResources(); } }

        ~Markup() { Dispose(false); }

        /// <summary>
        /// Suppressing finalization keeps the finalizer from releasing the same native record a
        /// second time.
        /// </summary>
        public void Dispose() { this.Dispose(true); GC.SuppressFinalize(this);  }

        #endregion
    }

}
