/*
 * Exposes one native media element through IMediaElem by reading and writing its fields in place,
 * so setters change the native record directly and nothing is cached. String properties copy the
 * native string buffer into a new managed string on every read. Attribute lists such as Category,
 * Artist and Author are read by walking the native value chain in GetAttribValues, while writes go
 * through SetAttribValues with an Attribute built from a fixed id. Gain and FullMediaId reach the
 * same element through a FONO_INFO view of its pointer. The wrapper holds only the pointer, so the
 * native element must outlive it.
 */
using System;

using Solrovan;
using System.Collections.Generic;
namespace Solrovan
{
    unsafe partial class MediaPElem : IMediaElem, IDisposable
    {
        private P_ELEM* PElem;

        public MediaPElem(P_ELEM* el)
        {
            // A null element is rejected here, so every member can dereference PElem without a
            // check.
            if (el == null)
                throw new FentetorException("MediaPElem::MediaPElem : Zero native object");
            PElem = el;
        }

        ~MediaPElem()
        {
            Dispose(false);
        }

        internal P_ELEM* GetPElem() { return PElem; }

        #region IMediaMetaData Members

        public MediaType Type
        {
            get
            {
                // The native integer is cast without a range check; a number with no MediaType
                // member still yields an enum value holding that number.
                return (MediaType)(PElem->Type);
            }
            set
            {
                PElem->Type = (int)value;
            }
        }

        public uint DbId
        {
            get
            {
                return (uint)PElem->nDbId;
            }
            set
            {
                PElem->nDbId = (uint)value;
            }
        }

        public uint SamplingFrequency
        {
            get
            {
                return (uint)(PElem->nSamplingFrequency);
            }
        }

        public string Name
        {
            get
            {
                // new string(char*) copies up to the first null character, so later native changes
                // do not affect a string already returned.
                return new string(Module1.GetAtlStringBuffer(&PElem->s_Name));
            }
        }

        public string Comment
        {
            get
            {
                return new string(Module1.GetAtlStringBuffer(&PElem->s_Commenrs));
            }
        }

        public string FileName
        {
            get
            {
                return new string(Module1.GetAtlStringBuffer(&PElem->s_FileName));
            }
        }

        public string IdNumber
        {
            get
            {
                return new string(Module1.GetAtlStringBuffer(&PElem->s_IdNumber));
            }
        }

        public uint IdInScheduleBlock
        {
            get
            {
                return (uint)PElem->nIdInScheduleBlock;
            }
        }

        public uint RemoteCmd
        {
            get
            {
                return (uint)PElem->nRemoteCmd;
            }
            set
            {
                PElem->nRemoteCmd = (uint)value;
            }
        }

        public TypeCmd Cmd
        {
            get
            {
                return (TypeCmd)PElem->nCmd;
            }
            set
            {
                PElem->nCmd = (Int32)value;
            }
        }

        public TypeCmd2 Cmd2
        {
            get
            {
                return (TypeCmd2)PElem->nCmd2;
            }
            set
            {
                PElem->nCmd2 = (Int32)value;
            }
        }

        public float MaxLvl
        {
            get
            {
                return PElem->fMaxLvl;
            }
            set
            {
                PElem->fMaxLvl = value;
            }
        }

        public bool MaxLvlOk
        {
            get
            {
                // Any nonzero native value reads as true; the setter writes only 1 or 0.
                return PElem->bMaxLvlOk != 0;
            }
            set
            {
                PElem->bMaxLvlOk = value ? 1 : 0;
            }
        }


        public float Gain
        {
            get
            {
                // The element pointer is reinterpreted as FONO_INFO, so the gain helper reads
                // through that view at the same address.
                return Module1.FonoInfoGetGain(((FONO_INFO*)PElem));
            }
            set
            {
                Module1.FonoInfoSetGain(((FONO_INFO*)PElem), value);
            }

        }

        public uint RadioID
        {
            get
            {
                return (uint)PElem->nRadioID;
            }
            set
            {
                PElem->nRadioID = (uint)value;
            }
        }

        public string Rds
        {
            get { return new string(Module1.GetAtlStringBuffer(&PElem->s_Rds)); }
        }

        public string LcCode
        {
            get { return new string(Module1.GetAtlStringBuffer(&PElem->s_LcCode)); }
        }

        public string Publisher
        {
            get { return new string(Module1.GetAtlStringBuffer(&PElem->s_Publisher)); }
        }

        public string CDId
        {
            get { return new string(Module1.GetAtlStringBuffer(&PElem->s_CDId)); }
        }

        public uint CDTrackId
        {
            get { return (uint)PElem->nCDTrackId; }
            // The uint is stored in a native int and cast back on read, so large values survive
            // the round trip: 4294967295 is stored as -1 and read back as 4294967295.
            set { PElem->nCDTrackId = (int)value; }
        }

        public string FullMediaId
        {
            get { return new string(Module1.FonoInfoGetFullMediaId(((FONO_INFO*)PElem))); }
        }

        public uint DDB_ID
        {
            get	{ return (uint)PElem->nDDB_ID; }
            set { PElem->nDDB_ID = (uint)value; }
        }

        public long DdbTmStamp
        {
            get	{ return PElem->i64DBTimeStamp; }
            set { PElem->i64DBTimeStamp = value; }
        }

        public string DDB_Owner
        {
            get { return new string(Module1.GetAtlStringBuffer(&PElem->s_DDB_Owner)); }
        }

        public string OwnerName
        {
            get { return new string(Module1.GetAtlStringBuffer(&PElem->s_OwnerName)); }
        }
        #endregion

        public string FirstReportLine
        {
            get { return new string(Module1.GetAtlStringBuffer(&PElem->s_FirstReportLine)); }
        }

        public string LastReportLine
        {
            get { return new string(Module1.GetAtlStringBuffer(&PElem->s_LastReportLine)); }
        }

        public int? Version
        {
            // A native null maps to a C# null; otherwise the stored value is cast to int.
            get { return Module1.NullableIsNull(&PElem->Version) != 0 ? (int?)null : (int)Module1.NullableGetValue(&PElem->Version); }
        }

        unsafe protected List<AttributeValue> GetAttribValues(PH_ATTRIB* attrib)
        {
            PH_ATTRIB_VAL* val;
            List<AttributeValue> val_list = null;
            // Returns null, not an empty list, when the attribute is missing or has no values, so
            // callers must check for null.
            if (attrib == null || Module1.PhAttribGetFirstValue(attrib) == null)
                return null;
            val_list = new List<AttributeValue>();
            // Each step advances from the current value through PhAttribValNodeBegin until it
            // returns null, and every native value gets its own AttributeValue wrapper, in chain
            // order.
            for (val = Module1.PhAttribGetFirstValue(attrib); val != null; val = Module1.PhAttribValNodeBegin((NativeRecordE2*)val))
                val_list.Add(new AttributeValue(val));
            return val_list;
        }

        public List<AttributeValue> Category
        {
            get
            {
                return GetAttribValues(Module1.FonoStringInfoGetCategory(&(PElem->MainInfo)));
            }
            set
            {
                // The getter reads the category from MainInfo, while the setter goes through
                // SetAttribValues with id 1; Artist and Author pair ids 2 and 3 the same way.
                SetAttribValues(new Attribute(1u), value);
            }
        }
        public List<AttributeValue> Artist
        {
            get
            {
                return GetAttribValues(Module1.FonoStringInfoGetArtist(&(PElem->MainInfo)));
            }
            set
            {
                SetAttribValues(new Attribute(2u), value);
            }
        }
        public List<AttributeValue> Author
        {
            get
            {
                return GetAttribValues(Module1.FonoStringInfoGetAuthor(&(PElem->MainInfo)));
            }
            set
            {
                SetAttribValues(new Attribute(3u), value);
            }
        }

        public List<AttributeValue> GetAttibuteValues(Attribute attrib)
        {
            // Looks the attribute up by its DbId in the element's attribute set; an id that is not
            // found gives null through GetAttribValues.
            return GetAttribValues(Module1.PhAttribsFind(&(PElem->m_Attribs), attrib.DbId));
        }

        public virtual void SetAttibuteValues(Attribute attribute, List<AttributeValue> attib_values)
        {
            SetAttribValues(attribute, attib_values);
        }

		/// <summary>
		/// The clone is a new native element owned by the returned wrapper, which the caller must
		/// dispose. A null clone result makes the constructor throw FentetorException.
		/// </summary>
		public virtual Object Clone()
		{
			return new MediaPElem(Module1.PElemClone(PElem));
		}

		public bool LoadFileInfo() 
		{
			// Returns true only when the native loader reports nonzero; the same fixed flag
			// arguments are passed on every call.
			return Module1.PElemLoadFileInfo(PElem, 0, 0, 1, 1, 0) != 0;
		}
		#region IDisposable Members

		protected virtual void Dispose(bool b)
		{
			if (b)
			{
				OnDispose();
			}
			else
			{
				OnFinalize();
			}

		}

		public void Dispose()
		{
			Dispose(true);
			// Finalization is suppressed only after Dispose(true) returns, so an exception from
			// the disposing path leaves the finalizer to run Dispose(false).
			System.GC.SuppressFinalize(this);
		}


		#endregion


	}
}
