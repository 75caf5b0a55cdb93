/*
 * Declares the cloneable media item contract, with database, file, level, broadcast and report
 * fields, attribute lists and XML string round-tripping. It also declares two uint [Flags] sets,
 * TypeCmd and TypeCmd2, that are combined and tested bitwise.
 */
using System;
using System.Collections.Generic;

namespace Solrovan
{
    public interface IMediaElem : ICloneable
    {
        MediaType Type { get; set; }
        uint DbId { get; set; }
        uint SamplingFrequency { get; }
        string Name { get; set; }
        string Comment { get; set; }
        string FileName { get; set; }
        string IdNumber { get; set; }
        int? Version { get; set; }
        List<AttributeValue> Category { get; set; }
        List<AttributeValue> Artist { get; set; }
        List<AttributeValue> Author { get; set; }
        List<AttributeValue> GetAttibuteValues(Attribute attribute);
        void SetAttibuteValues(Attribute attribute, List<AttributeValue> attib_values);
        Markup CurrentMarkup { get; set; }
        string ToXmlStr();
        void FromXmlStr(string str);
        bool LoadFileInfo();
        float MaxLvl { get; set; }
        bool MaxLvlOk { get; set; }
        float Gain { get; set; }
        uint RadioID { get; set; }
        uint RemoteCmd { get; set; }
        string Rds { get; set; }
        string LcCode { get; set; }
        string Publisher { get; set; }
        string CDId { get; set; }
        uint CDTrackId { get; set; }
        string FullMediaId { get; }
        uint DDB_ID { get; set; }
        string DDB_Owner { get; set; }
        long DdbTmStamp { get; set; }
        string OwnerName { get; set; }
        string FirstReportLine { get; set; }
        string LastReportLine { get; set; }
    }

    /// <summary>
    /// Each member is a single bit, so values combine freely; PLCMD_STOP | PLCMD_FIX_TIME is 0x40 |
    /// 0x80 = 0xC0. The bit 0x10 belongs to no member.
    /// </summary>
    [Flags]
    public enum TypeCmd : uint
    {
        PLCMD_FROM_IMPORT = 0x80000000,
        PLCMD_SKIP = 0x40000000,
        PLCMD_TEMPLATE = 0x20000000,
        PLCMD_FROM_GAP_F_FILLER = 0x10000000,
        PLCMD_FROM_GAP_C_FILLER = 0x08000000,
        PLCMD_MUSIC_BED = 0x04000000,
        PLCMD_EXT_BLK_CMD_ON_OUTRO = 0x02000000,
        PLCMD_EXT_BLK_CMD_ON_STOP = 0x01000000,
        PLCMD_EXT_BLK_CMD_ON_START = 0x00800000,
        PLCMD_WAS_ADDED_TO_END = 0x00400000,
        PLCMD_DISABLE_AUTO_UPDATE = 0x00200000,
        PLCMD_LOCK_STOP_UPDATE = 0x00100000,
        PLCMD_SYNC_DB_OFF = 0x00080000,
        PLCMD_SYNC_DB_ON = 0x00040000,
        PLCMD_FROM_TEMPLATE = 0x00020000,
        PLCMD_LOCK_SRC_UPDATE = 0x00010000,
        PLCMD_STOP_FIX = 0x00008000,
        PLCMD_KEEP_BOTTOM = 0x00004000,
        PLCMD_JROT_POS = 0x00002000,
        PLCMD_DB_FROM_IMPORT = 0x00001000,
        PLCMD_VOICE_TRACK = 0x00000800,
        PLCMD_MIC = 0x00000400,
        PLCMD_LOOP_NONSTOP = 0x00000200,
        PLCMD_LOOP_OUTRO = 0x00000100,
        PLCMD_FIX_TIME = 0x00000080,
        PLCMD_STOP = 0x00000040,
        PLCMD_MAG_POS = 0x00000020,
        PLCMD_CIRCLE = 0x00000008,
        PLCMD_EXT_BLK_CMD_DONE = 0x00000004,
        PLC_FIX_ETIME = 0x00000002,
        PLC_FIX_BTIME = 0x00000001,
    }

    /// <summary>
    /// Single bits are mixed with multi-bit values here. PLCMD2_DB_IGNORE, 0x2A00, equals
    /// PLCMD2_IMP_NAME_FROM_TXT_FILE | PLCMD2_MAIN_IN_REGION | PLCMD2_FROM_IMPORT_MEDIA (0x2000 |
    /// 0x0800 | 0x0200), so HasFlag(PLCMD2_DB_IGNORE) needs all three bits.
    /// </summary>
    [Flags]
    public enum TypeCmd2 : uint
    {
        PLCMD2_DB_IGNORE = 0x2A00,
        /// <summary>
        /// Mask before comparing: a value of 0x8004 &amp; 0xC000 gives 0x8000, which is
        /// PLCMD2_RUNTIME_PRIORITY_PLANNED.
        /// </summary>
        PLCMD2_RUNTIME_PRIORITY_MASK = 0xC000,
        PLCMD2_RUNTIME_PRIORITY_PLANNED = 0x8000,
        PLCMD2_RUNTIME_PRIORITY_MANUAL = 0x4000,
        PLCMD2_IMP_NAME_FROM_TXT_FILE = 0x2000,
        PLCMD2_FIX_ROTATE_DUR = 0x1000,
        PLCMD2_MAIN_IN_REGION = 0x0800,
        PLCMD2_TAILER = 0x0400,
        PLCMD2_FROM_IMPORT_MEDIA = 0x0200,
        PLCMD2_RETR_ON = 0x0100,
        /// <summary>
        /// Each ready mask spans a ready bit and a not-ready bit. For 0x0024, masking with 0x0044
        /// gives 0x0004, which is PLCMD2_SND_READY, and masking with 0x0022 gives 0x0020, which is
        /// PLCMD2_TXT_NOT_READY.
        /// </summary>
        PLCMD2_SND_READY_MASK = 0x0044,
        PLCMD2_TXT_READY_MASK = 0x0022,
        PLCMD2_SND_NOT_READY = 0x0040,
        PLCMD2_TXT_NOT_READY = 0x0020,
        PLCMD2_USE_PLAN_DUR = 0x0010,
        PLCMD2_READY_ON_AIR = 0x0008,
        PLCMD2_SND_READY = 0x0004,
        PLCMD2_TXT_READY = 0x0002,
        PLCMD2_TXT_SYNC = 0x0001,
    }
}
