/*
 * Declares shared enums, a delegate and interfaces used across the program: connection string
 * kinds, log levels, path-addressed value containers, media types, access rights, and scheduling
 * and text-source contracts.
 */
namespace Solrovan.Sys
{
    public enum DB_STR_TYPE : int
    {
        DB_STR_TYPE_ODBC = 0,
        DB_STR_TYPE_ADO_NET = 1,
    }
    /// <summary>
    /// DL_WARN (4) and DL_ERROR (8) are bits, while DL_TEXT (1) and DL_OK (2) are small values. The
    /// aliases reuse those numbers, so several names share a value and ToString on 1 may print any
    /// of them. ScriptAssembly logs its assertions with DL_NONE, which is -1.
    /// </summary>
    public enum EVT_LOG_TYPE: int
    {
        DL_OK = 2,
        DL_TEXT = 1,
        DL_ERROR = 1 << 3,
        DL_WARN = 1 << 2,
        DL_NONE = -1,
        // The names the plugins log with.
        EVT_LOG_DEBUG = DL_TEXT, EVT_LOG_INFO = DL_TEXT, INFORM = DL_TEXT, INTERNAL = DL_TEXT,
        EVT_LOG_WARNING = DL_WARN, WARNING = DL_WARN
    }
}

namespace Solrovan
{
    /// <summary>
    /// Values and child nodes are addressed by path strings. CreateNode's name_for_user defaults to
    /// null, so callers may pass only the path. Enumeration is non-generic and yields object.
    /// </summary>
    public interface IValueContainer : System.Collections.IEnumerable
    {
        void SetValue(string path, object value);
        object GetValue(string path);
        IValueContainer CreateNode(string path, string name_for_user = null);
        IValueContainer FindNode(string path);
        string ContainerName { get; }
    }
	/// <summary>
    /// Enumeration of all supported types of media
    /// </summary>
    public enum MediaType: int
    {
        /// <summary>
        /// MT_UNDEFINED is 0, so a MediaType field that has not been assigned reads as undefined.
        /// </summary>
        MT_NEWS       = 5,//!< news item
        MT_PROGRAM    = 4,//!< program item
        MT_MUSIC      = 3,//!< music item
        MT_JINGLES    = 2,//!< jingle item
        MT_COMMERCIALS= 1,//!< commertial block item
        MT_UNDEFINED  = 0 //!< undefined item type
    }
}

namespace Solrovan.Sys
{
    public enum RIGHTS : int
    {
        ACC_RESOURCE_ACCESS = 0,
        ACC_SETUP = 1,
        ACC_SPLIT = 2,
        ACC_ACC_SETUP = 3,
        ACC_SET_KBD = 4,
        ACC_SET_PLAYER = 5,
        ACC_BMK_ADD_DEL_BLOCKS = 6,
        ACC_IMP_FMT = 7,
        ACC_CLEAR_SND = 8,
        ACC_SCH_ADD_DEL_BLOCKS = 9,
        ACC_SCH_EDIT_BLOCKS = 10,
        ACC_SCH_ADD_DEL_PH = 11,
        ACC_SEND_SCHEDULE = 17,
        ACC_EDIT_JM = 18,

        ACC_SCH_MUSIC_BLOCK_ACCESS = 19,
        ACC_SCH_PROGRAM_BLOCK_ACCESS = 20,
        ACC_SCH_COMMERCIAL_BLOCK_ACCESS = 21,
        ACC_SCH_NEWS_BLOCK_ACCESS = 22,
        ACC_SCH_UNTYPED_BLOCK_ACCESS = 23,

        ACC_BMK_EDIT_PH = 24,
        ACC_BMK_ADD_DEL_PH = 25,
        ACC_EDIT_FILE_PROP = 26,
        ACC_SCH_EDIT_PH = 27,

        ACC_BMK_EDIT_BLOCKS = 28,

        ACC_SKL_ADD_DEL_BLOCKS = 29,
        ACC_SKL_EDIT_BLOCKS = 30,
        ACC_SKL_ADD_DEL_PH = 31,
        ACC_SKL_EDIT_PH = 32,

        ACC_SKL_MUSIC_BLOCK_ACCESS = 33,
        ACC_SKL_PROGRAM_BLOCK_ACCESS = 34,
        ACC_SKL_COMMERCIAL_BLOCK_ACCESS = 35,
        ACC_SKL_NEWS_BLOCK_ACCESS = 36,
        ACC_SKL_UNTYPED_BLOCK_ACCESS = 37,
        ACC_DB_SUBCAT = 38,

        ACC_SCH_LOADSKEL = 39,
        ACC_SCH_LOADTEXT = 40,
        ACC_SCH_LOADBIN = 41,
        ACC_DDB_ADMIN = 42,
        ACC_SCH_SEL_SCHEDULE = 43,
        ACC_EDIT_PROFILES = 44,
        ACC_DB_VISIBLE = 45,
        ACC_PODCAST_EDIT_PRESET = 46,
        ACC_PODCAST_PUBLICATION = 47,
        ACC_SCHEDULE_GRIDS_VIEW = 48,
        ACC_SCHEDULE_GRIDS_EDIT = 49,
        ACC_VISA_SET = 50,
        ACC_NETWORK_GRIDS_VIEW = 51,
        ACC_NETWORK_GRIDS_EDIT = 52,
        ACC_SCH_EDIT_CROSSFADE = 53,

        /// <summary>
        /// These explicit values fill 12 to 16 out of declaration order. Since every member up to
        /// ACC_MP_MEDIAPLAN_BASE has an explicit value, reordering those members changes no value.
        /// </summary>
        ACC_DB_CREATE = 12,
        ACC_DB_DELETE = 13,
        ACC_DB_EDIT = 14,
        ACC_EDITOR_SAVE_PRESETS = 16,
        ACC_DB_PREVIEW = 15,
        ACC_MP_MEDIAPLAN_BASE = 10000,
        
        /// <summary>
        /// From here values are implicit, each one more than the previous:
        /// ACC_MP_EDIT_OWN_COVENANTEE is 10001, ACC_MP_OPEN_DAY is 10021 and ACC_MP_STATUS_BLOCKED
        /// is 10028. Inserting or moving a member shifts every later value.
        /// </summary>
        ACC_MP_EDIT_OWN_COVENANTEE,
        ACC_MP_EDIT_OTHER_COVENANTEE,
        ACC_MP_LOOK_OTHER_COVENANTEE,
        ACC_MP_EDIT_MANAGER_LIST,
        ACC_MP_EDIT_OWN_MP,
        ACC_MP_LOOK_OTHER_MP,
        ACC_MP_EDIT_OTHER_MP,
        ACC_MP_EDIT_TRAFMAN_LAYOUT,
        ACC_MP_GRID_MODE,
        ACC_MP_EDIT_MP_STATUS,
        ACC_MP_CLOSE_DAY,
        ACC_MP_EDIT_COVENANTEE_OWNER,
        ACC_MP_LINK_MP_2_FREQ,
        ACC_MP_EDIT_TARIF_GRID,
        ACC_MP_EDIT_PROPERTIES,
        ACC_MP_GENERATE_BILL_FORM,
        ACC_MP_EDIT_PAYMENTS_LIST,
        ACC_MP_GENERATE_AIR_REPORT,
        ACC_MP_GENERATE_REPORT,
        ACC_MP_VIEW_USER_LOG,
        ACC_MP_OPEN_DAY,

        ACC_MP_STATUS_NEW,
        ACC_MP_STATUS_AGREED,
        ACC_MP_STATUS_RESERVED,
        ACC_MP_STATUS_APPROVED,
        ACC_MP_STATUS_ON_AIR,
        ACC_MP_STATUS_CLOSED,
        ACC_MP_STATUS_BLOCKED,
    }

    public delegate bool CopyDelegate(long total, long done, int milisec, string src_name, string dst_name, System.IntPtr userdata);

    public interface ImChronos
    {
        void Refresh(ImScheduler scheduler);
    }

    public interface ImScheduled
    {
        System.DateTime Time { get; }
        string Axis { get; }
    }

    public interface ImScheduler
    {
        System.Collections.Generic.List<ImScheduled> GetItems(System.DateTime from, System.DateTime to, bool prehistory);
        void Happend(System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<ImScheduled>> happend);
        string SchedulerId { get; }
        /// <summary>
        /// The contracts point at each other: OnInclude gives a scheduler an ImChronos, and
        /// ImChronos.Refresh takes an ImScheduler, so each side can reach the other. Happend
        /// receives lists of items keyed by string.
        /// </summary>
        void OnInclude(ImChronos chronos);
        void OnExclude();
    }

    public interface ImTextSource
    {
        string GetText(string filed_name);
    }
}
