/*
 * Binds a folder's day schedule in the native engine to a notification user made for it. The
 * wrapper then reads the schedule's path, exports and imports XML, and Close hands both native
 * objects back. Close shuts the list with that user before it releases the user.
 */
using System;

namespace Solrovan.AirSchedule
{
	unsafe partial class ScheduleImpl
	{
		/// <summary>
		/// Opens the day schedule of a folder. Main application thread only, as the engine's lists are.
		/// </summary>
		internal static ScheduleImpl OpenSchedule(string folder_path, DateTime date)
		{
			if ((int)Module1.GetCurrentThreadId() != (int)Module1.MainThreadId)
				throw new Solrovan.FentetorException("OpenSchedule should be called in main application thread only!");
			I_USER* user = Module1.ScheduleUserCreate();
			P_LIST* list = Module1.PListOpen(folder_path, date.Year, date.Month, date.Day, user);
			// A failed open leaves no list to own the user, so the user is released here and the
			// caller gets null.
			if (list == null)
			{
				Module1.ScheduleUserRelease(user);
				return null;
			}
			return new ScheduleImpl(list, user);
		}

		public void Close()
		{
			if (NativeSchedule != null)
				Module1.PListClose(NativeSchedule, NotificationTarget);
			if (NotificationTarget != null)
				Module1.ScheduleUserRelease(NotificationTarget);
			// Clearing both fields makes a repeated Close do nothing.
			NativeSchedule = null;
			NotificationTarget = null;
		}

		public string Path
		{
			get { return new string(Module1.PListGetPath(NativeSchedule)); }
		}

		public string GetAsXML()
		{
			return new string(Module1.PListToXml(NativeSchedule));
		}

		public bool SetByXML(string xml)
		{
			// A read-only schedule turns the XML down without calling the engine.
			if (ReadOnly)
				return false;
			return Module1.PListFromXml(NativeSchedule, xml) != 0;
		}
	}
}
