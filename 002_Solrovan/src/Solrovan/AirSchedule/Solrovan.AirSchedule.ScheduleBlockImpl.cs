/*
 * Exposes fields of a native P_BLOCK through properties that read and write it in place at fixed
 * byte offsets. Only the pointer is kept, so every setter changes the native block directly and
 * every getter sees its current contents. The block must stay alive and unmoved while the wrapper
 * is used. String properties are read-only and copy the native text into a new managed string on
 * each access.
 */
namespace Solrovan.AirSchedule {
    using System;
    using System.Runtime.CompilerServices;
    using Solrovan;
    
    
    public unsafe partial class ScheduleBlockImpl : IScheduleBlock {
        
        /// <summary>
        /// This pointer is the only state, and nothing here frees it, so the wrapper does not own
        /// the block.
        /// </summary>
        private P_BLOCK* NativeBlock;
        
        internal ScheduleBlockImpl(P_BLOCK* src) : 
                base() {
            this.NativeBlock = src;
        }
        
        public virtual EBlockBehaviour BlockBehaviour {
            get {
                // The cast to the enum does no range check, so any stored int comes back even when
                // no named member matches it.
                return ((EBlockBehaviour)(*((int*)((byte*)this.NativeBlock + 180))));
            }
            set {
                *((int*)((byte*)this.NativeBlock + 180)) = ((int)(value));
            }
        }
        
        public virtual int Type {
            get {
                return *((int*)((byte*)this.NativeBlock + 420));
            }
            set {
                *((int*)((byte*)this.NativeBlock + 420)) = value;
            }
        }
        
        public virtual uint Flags {
            get {
                // Reinterprets the int at offset 384 as uint, and the setter casts back, so
                // 0x80000000 round-trips and sits in memory as int.MinValue.
                return ((uint)(*((int*)((byte*)this.NativeBlock + 384))));
            }
            set {
                *((int*)((byte*)this.NativeBlock + 384)) = ((int)(value));
            }
        }
        
        public virtual int Time {
            get {
                return *((int*)((byte*)this.NativeBlock + 388));
            }
            set {
                *((int*)((byte*)this.NativeBlock + 388)) = value;
            }
        }
        
        public virtual int DeltaTimeMin {
            get {
                return *((int*)((byte*)this.NativeBlock + 392));
            }
            set {
                *((int*)((byte*)this.NativeBlock + 392)) = value;
            }
        }
        
        public virtual int DeltaTimeMax {
            get {
                return *((int*)((byte*)this.NativeBlock + 396));
            }
            set {
                *((int*)((byte*)this.NativeBlock + 396)) = value;
            }
        }
        
        public virtual int Size {
            get {
                return *((int*)((byte*)this.NativeBlock + 408));
            }
            set {
                *((int*)((byte*)this.NativeBlock + 408)) = value;
            }
        }
        
        public virtual string Name {
            get {
                return new String(Module1.grn(((AtlStringRef*)((byte*)this.NativeBlock + 380))));
            }
        }
        
        public virtual string Comment {
            get {
                return new String(Module1.grn(((AtlStringRef*)((byte*)this.NativeBlock + 276))));
            }
        }
        
        public virtual string Description {
            get {
                return new String(Module1.grn(((AtlStringRef*)((byte*)this.NativeBlock + 280))));
            }
        }
        
        public virtual uint GlobalId {
            get {
                return ((uint)(*((int*)((byte*)this.NativeBlock + 432))));
            }
            set {
                *((int*)((byte*)this.NativeBlock + 432)) = ((int)(value));
            }
        }
        
        public virtual string FileName {
            get {
                // Passes the block pointer, retyped as a P_FILE pointer, to Module1.gvx and reads
                // the string through the pointer it returns.
                return new String(Module1.grn(((AtlStringRef*)(Module1.gvx(((P_FILE*)(this.NativeBlock)))))));
            }
        }
    }
}
