namespace Solrovan.AirSchedule {
    using System;

    public unsafe partial class ScheduleBlockImpl {
        string IScheduleBlock.Name {
            get { return Name; }
            set { Module1.SetAtlStringRef(((AtlStringRef*)((byte*)this.NativeBlock + 380)), value ?? ""); }
        }

        string IScheduleBlock.Comment {
            get { return Comment; }
            set { Module1.SetAtlStringRef(((AtlStringRef*)((byte*)this.NativeBlock + 276)), value ?? ""); }
        }

        string IScheduleBlock.Description {
            get { return Description; }
            set { Module1.SetAtlStringRef(((AtlStringRef*)((byte*)this.NativeBlock + 280)), value ?? ""); }
        }
    }

    internal unsafe partial class FentetorScheduleFolder {
        /// <summary>
        /// Asks the engine to open the folder's coming days ahead of use.
        /// </summary>
        public virtual void AskOpenAhead() {
            Module1.ScheduleFolderOpenAhead(this._Path);
        }
    }

    public static partial class ScheduleManager {
        /// <summary>
        /// Wraps the engine's schedule folder records; refresh makes the engine read them again.
        /// </summary>
        public static unsafe IScheduleFolder[] GetScheduleFolders(bool refresh) {
            int count = Module1.ScheduleFolderCount(refresh ? 1 : 0);
            IScheduleFolder[] res = new IScheduleFolder[count];
            for (int t = 0; t < count; ++t)
                res[t] = new FentetorScheduleFolder(Module1.ScheduleFolderAt(t));
            return res;
        }
    }
}
