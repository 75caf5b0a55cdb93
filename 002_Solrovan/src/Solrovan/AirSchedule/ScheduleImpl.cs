/*
 * Wraps a native schedule list and its user pointer behind ISchedule, reading the broadcast date
 * and editability straight from native calls and walking the play blocks through a nested
 * enumerable and enumerator pair. The enumerator asks the schedule for its native pointer on the
 * first step and wraps each native block it reaches in a new ScheduleBlockImpl. Dispose must run
 * on the main application thread, and a finalizer run with either pointer still set only writes a
 * debug-log assertion.
 */
using System;
using System.Collections.Generic;
using Solrovan;

namespace Solrovan.AirSchedule
{
	unsafe partial class ScheduleImpl : ISchedule
	{

		private P_LIST* NativeSchedule;
		private I_USER* NotificationTarget;

		private ScheduleImpl(P_LIST* nsch, I_USER* user)
		{
			// Both pointers stay null if a check below throws, so the finalizer of the half-built
			// object finds nothing set and logs no assertion.
			NotificationTarget = null;
			if (nsch == null)
				throw new Solrovan.FentetorException("ScheduleImpl: Zero schedule pointer!");
			if (user == null)
				throw new Solrovan.FentetorException("ScheduleImpl: Zero schedule user pointer!");
			NativeSchedule = nsch;
			NotificationTarget = user;
		}

		~ScheduleImpl()
		{
			Dispose(false);
		}

		internal P_LIST* GetNativeSchedule() { return NativeSchedule; }

		private void OnDispose()
		{
			// Off the main thread this throws before Close, Dispose then never reaches
			// SuppressFinalize, and the finalizer still runs later.
			if ((int)Module1.GetCurrentThreadId() != (int)Module1.MainThreadId)
				throw new Solrovan.FentetorException("OpenSchedule should be called in main application thread only!");
			Close();
		}

		private void OnFinalize()
		{
			if (NativeSchedule != null || NotificationTarget != null)
			{
				Solrovan.Sys.DebugLog.DoDbgLog("ERR_MSG", "ASSERT", ".\\SolrovanAPI.cpp Line:" + 1746.ToString() + " " + "Schedule was not disposed!!!", Solrovan.Sys.EVT_LOG_TYPE.DL_NONE);
			}
		}

		#region ISchedule Members

		public DateTime Date
		{
			get
			{
				// Only the calendar day is kept: the result is midnight with unspecified kind, and
				// any native time of day is dropped.
				DateTime dt = new DateTime(Module1.CTimeGetYear(&NativeSchedule->BroadcastDate),
										   Module1.CTimeGetMonth(&NativeSchedule->BroadcastDate),
										   Module1.CTimeGetDay(&NativeSchedule->BroadcastDate));
				return dt;
			}

		}


		public bool ReadOnly
		{
			get
			{
				// The native call reports editability, so a zero result means read-only.
				return Module1.PListIsEditable(NativeSchedule) == 0;
			}
		}

		public System.Collections.IEnumerable Blocks
		{
			get
			{
				return new EnumerableBlocks(this);
			}
		}


		#endregion

		#region IDisposable Members

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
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
			// Prevent finalizer from calling Dispose(false)
			System.GC.SuppressFinalize(this);
		}

		#endregion

		public class EnumerableBlocks : System.Collections.IEnumerable
		{
			ScheduleImpl Schedule;
			public EnumerableBlocks(ScheduleImpl cont) { Schedule = cont; }
			public System.Collections.IEnumerator GetEnumerator()
			{
				return new BlocksEnumerator(Schedule);
			}
		}

		public class BlocksEnumerator : System.Collections.IEnumerator
		{
			ScheduleImpl Schedule;
			private P_BLOCK *CurrentBlock;
			public BlocksEnumerator(ScheduleImpl sch) { Schedule = sch; CurrentBlock = null; }
			public object Current
			{
				get
				{
					// Each read builds a new wrapper over the same native block.
					if (CurrentBlock != null)
						return new ScheduleBlockImpl(CurrentBlock);
					throw new FentetorException("No current block. Can't return Current property.");
				}
			}

			public bool MoveNext()
			{
				// A null block marks the position before the first block, after construction and
				// after Reset; an empty list leaves it null and returns false.
				if (CurrentBlock == null)
				{
					CurrentBlock = Schedule.GetNativeSchedule() == null ? null : Module1.BlockListFirst(&Schedule.GetNativeSchedule()->PlayBlocks);
					return CurrentBlock != null;
				}
				else
				{
					// At the last block this returns false without moving, so Current keeps
					// returning the last block.
					if (Module1.BlockListNext(&CurrentBlock->List) != null)
					{
						CurrentBlock = Module1.BlockListNext(&CurrentBlock->List);
						return true;
					}
					return false;
				}

			}

			public void Reset()
			{
				CurrentBlock = null;
			}
		}

	}
}
