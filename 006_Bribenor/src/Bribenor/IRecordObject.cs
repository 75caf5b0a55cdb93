/*
 * Declares five event kinds and a read-only record shape: string key/value data, a timestamp and a
 * new-file flag.
 */
using System;
using System.Collections.Generic;

namespace Bribenor
{
    enum EvtTypeEnum
    {
        EvtInitialState,
        EvtReserve,
        EvtSwitch,
        EvtAbnormal,
        EvtSetup,
    }

    interface IRecordObject
    {
        Dictionary<string, string> Data { get; }
        DateTime RecordTime { get; }
        bool StartNewFile { get; }
    }
}
