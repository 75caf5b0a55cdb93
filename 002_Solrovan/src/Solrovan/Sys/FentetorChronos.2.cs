namespace Solrovan.Sys {
    internal unsafe partial class FentetorChronosImpl {
        /// <summary>
        /// The native chronos behind this object, set when the engine includes a scheduler.
        /// </summary>
        internal IChronos* NativeChronos;

        /// <summary>
        /// Tells the engine to read the scheduler's items again.
        /// </summary>
        public void Refresh(ImScheduler scheduler) {
            if (NativeChronos != null)
                Module1.ChronosRefresh(NativeChronos, scheduler.SchedulerId);
        }
    }
}
