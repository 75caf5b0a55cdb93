/*
 * Wraps a native SCHEDULE record as a managed folder. The constructor copies its id and two
 * strings into fields, so later reads and setters touch only managed state, never the native
 * record. OpenSchedule hands the stored path and a date to ScheduleImpl.OpenSchedule.
 */
namespace Solrovan.AirSchedule {
    using System;
    using Solrovan;
    
    
    internal unsafe partial class FentetorScheduleFolder : IScheduleFolder {
        
        private uint _DbId;
        
        private string _Name;
        
        private string _Path;
        
        public unsafe FentetorScheduleFolder(SCHEDULE* src) : 
                base() {
            // Reads the signed int at byte offset 12 and reinterprets it as uint, so -1 becomes
            // 4294967295.
            this._DbId = ((uint)(*((int*)((byte*)src + 12))));
            this._Name = new String(Module1.grn(((AtlStringRef*)((byte*)src + 16))));
            this._Path = new String(Module1.grn(((AtlStringRef*)((byte*)src + 24))));
        }
        
        public virtual uint DbId {
            get {
                return this._DbId;
            }
            set {
                this._DbId = value;
            }
        }
        
        public virtual string Name {
            get {
                return this._Name;
            }
            set {
                this._Name = value;
            }
        }
        
        public virtual string Path {
            get {
                return this._Path;
            }
            set {
                this._Path = value;
            }
        }
        
        /// <summary>
        /// Uses the current _Path, so a value assigned through the Path setter takes effect here.
        /// </summary>
        public virtual ISchedule OpenSchedule(DateTime date) {
                ISchedule b2 = ScheduleImpl.OpenSchedule(this._Path, date);
            return b2;
        }
    }
}
