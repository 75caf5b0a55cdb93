/*
 * Declares the contracts for broadcast schedules: a folder opens the schedule for a date, a
 * schedule exposes its blocks and round-trips through XML, and each block carries behaviour,
 * timing, size and naming fields.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using Solrovan.Events;

namespace Solrovan.AirSchedule {
    /// <summary>
    /// BB_REPEAT and BB_RETR are separate bits (2 and 1), and BB_BROADAST is 0, so a bitwise test
    /// against it is always false and needs equality instead; BB_UNKNOWN is -1, which has all bits
    /// set.
    /// </summary>
    public enum EBlockBehaviour: int {
        BB_REPEAT   = 1 << 1, // music block
        BB_RETR     = 1 << 0, // news block
        BB_BROADAST = 0x0 ,   // common block
        BB_UNKNOWN  = -1
    }

    public interface ISchedule : IDisposable {
        DateTime Date { get; }
        string Path { get; }
        bool ReadOnly { get; }
        string GetAsXML();
        bool SetByXML(string xml);
        IEnumerable Blocks { get; }
    }

    public interface IScheduleBlock {
        EBlockBehaviour BlockBehaviour { get; set; }
        int Type { get; set; }
        uint Flags { get; set; }
        int Time { get; set; }
        int DeltaTimeMin { get; set; }
        int DeltaTimeMax { get; set; }
        int Size { get; set; }
        string Name { get; set; }
        string Comment { get; set; }
        string Description { get; set; }
        string FileName { get; }
        uint GlobalId { get; set; }
    }

    public interface IScheduleFolder {
        uint DbId { get; set; }
        string Name { get; set; }
        string Path { get; set; }
        ISchedule OpenSchedule(DateTime date);
        void AskOpenAhead();
    }

}
