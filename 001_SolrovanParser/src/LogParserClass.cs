/*
 * Turns log records into either a list of RecordData objects or DataTable rows, filters them by
 * message type and source name, and can work out a clip duration and start time from regular
 * expressions loaded from a file. Every public DataByPeriod, DataByAll and DataTableBy… overload
 * funnels into GetData with a GettingData value that picks the output container. RecordAnalyze
 * builds one record or row from split fields. When duration rules are loaded, GetDuration fills
 * the two extra columns. Configuration is shared through instance fields set by Initialization,
 * and setting DurationRegExpFileName is what loads or clears the duration rules.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml.Serialization;

using System.Collections.Generic;
using System.Diagnostics;

using System.Data;
using System.Text.RegularExpressions;

using System.Windows.Forms;

namespace Solrovan.Parser
{
	///	<summary>
	///	Класс парсер для журнальных файлов серверного модуля
	///	</summary>

	public partial class LogParser
    {
        #region Глобальные статические данные

        /// <summary>
        /// Количество полей в базе данных.
        /// </summary>
        public static int TABLE_FIELDS_COUNT = 10;

        public static int  MAX_FIELDS_IN_RECORD      = 7;
	    public static int  NIGHT_INTERVAL_MINUTES    = 10;
	    public static int  INTERVAL_MS               = 100;
	    public static int  BUFFER_SIZE               = 1024;

        #endregion

        #region Переменные для вычисления длительности ролика по регулярному выражению

        /// <summary>
        /// Holds the assigned path only when File.Exists was true for it; otherwise it holds
        /// String.Empty.
        /// </summary>
        private string pDurationRegExpFileName;	// Имя файла с регулярным выражением для вычисления длительности ролика

        #endregion

        #region Поля вывода данных через события
        /// <summary>
        /// Функция, через которую передаются сообщения для вывода.
        /// </summary>
        public InStatusJurnal StatusJurnalMethod;
        /// <summary>
        /// Интервал задержки на передачу сообщения.
        /// </summary>
        public int Interval;
        #endregion

        #region Поля вычисления продолжительности по регуляркам

        /// <summary>
        /// True only after a path that exists was assigned to DurationRegExpFileName; both
        /// RecordAnalyze and GetDuration check it before doing any duration work.
        /// </summary>
        public bool IsDurationField;
        /// <summary>
        /// Each element of its Groups is one alternative rule set, and GetDuration uses the first
        /// one that yields a duration.
        /// </summary>
        public DurationRegExp DurationSelect;
        #endregion

        #region Исторические данные

        /// <summary>
        /// When the constructor is called with clear_positions set, Initialization clears all
        /// positions stored here.
        /// </summary>
        public FilesHistory Files;

        #endregion

        #region Данные по прогрессу

        /// <summary>
        /// Initialization always resets this to null, so it must be assigned after construction.
        /// </summary>
        public ProgressMethod ProgressCallback;

        #endregion

        #region Методы получения данных более высокого уровня для создания DataTable или List<RecordData>

        /// <summary>
        /// Метод вычисляет длительность ролика в милисекундах по полю Message журнальной записи.
        /// </summary>
        /// <param name="row">Данные</param>
        /// <returns>Длительность в милисекундах</returns>
        private ValueType GetDuration(DataRow row) 
        {
            // The result stays null unless a whole rule group matches and its Message regex yields
            // a number that parses.
            ValueType duration = null;

            // Columns.Count must exceed TABLE_FIELDS_COUNT (10), so the table needs at least 11
            // columns: indices 9 and 10 receive the duration and the start time.
            if (!this.IsDurationField || DurationSelect == null || row.Table.Columns.Count <= LogParser.TABLE_FIELDS_COUNT) 
                return null; // Нет полей с длительностью ролика

            duration = null;

            // A group's SortedList is ordered by Fields value. Message (8) is therefore checked
            // after every other field in the same group, and a duration is only taken once the
            // filter checks on the lower-valued fields have passed.
            foreach (SortedList<Fields, Regex> groups in DurationSelect.Groups) 
            {
                // Starts as true so the first condition of each group is always evaluated.
                bool data_find = true;

                // The failure flag is checked at the top of the next pass, so a failed filter
                // field stops the group before any later field is read.
                for (int i=0; i<groups.Count; i++) 
                {
                    if (!data_find) 
                    {
                        duration = null;
                        break;
                    }

                    // Fields.Unknown (-1) sorts first and is skipped, because -1 is not a valid
                    // column index.
                    Fields  field_name = groups.Keys[i];
                    if (field_name == Fields.Unknown) continue;

                    Regex   regexp     = groups.Values[i];

                    // The enum value is used directly as the column index, so Fields.Message reads
                    // column 8 and Fields.DateTime reads column 4.
                    string  val = row[(int)field_name].ToString();

                    // Fields other than Message act only as filters: their regex must match the
                    // column text. A DateTime column is matched against its ToString form.
                    if (field_name != Fields.Message) 
                        data_find = regexp.IsMatch(val);    
                    else 
                    {
                        // Each match overwrites duration, so the last match in the message wins.
                        MatchCollection  matchs = regexp.Matches(val);

                        foreach(Match match in matchs)
                        {
                            GroupCollection g = match.Groups;

                            try
                            {
                                // The regex needs a named group "duration". If that group is
                                // absent or holds something like "12s", Parse throws and this
                                // match yields null.
                                duration = (ValueType)Int32.Parse(g["duration"].Value);
                            }
                            catch (Exception) 
                            {
                                duration = null; // Преобразование завершилось неудачей
                            }
                        }
                    }
                }

                // A failing last condition vetoes the group too.
                if (!data_find) 
                    duration = null;

                // Once a group produces a duration, the remaining groups are not tried.
                if (duration != null) 
                    break;
            }

            if (duration != null) 
            {
                
                // Column 9 receives the boxed Int32 duration in milliseconds.
                row[LogParser.TABLE_FIELDS_COUNT-1]  = duration;

                // The record's timestamp is read as the end of the clip.
                DateTime    end   = (DateTime)row[(int)Fields.DateTime];

                // Example: a duration of 2500 gives a span of 2.5 s, so an end time of 12:00:10
                // produces a start time of 12:00:07.5.
                TimeSpan    ts    = TimeSpan.FromMilliseconds((int)duration);

                DateTime    start = end.Subtract(ts);


                // Column 10 (TABLE_FIELDS_COUNT) receives the derived start time.
                row[LogParser.TABLE_FIELDS_COUNT]    = start;
            }

            // The row is changed in place. The return value only tells the caller whether a
            // duration was found.
            return duration;
        }
        /// <summary>
        /// Метод добавляет новый класс записи в список или таблицу.
        /// </summary>
        /// <param name="list">Список записей</param>
        /// <param name="table">Таблица записей</param>
        /// <param name="record">Запись</param>
        /// <param name="begin">Смещение в записи до первого выделенного поля</param>
        /// <param name="end">Смещение до конца записи</param>
        /// <param name="cur_datetime">Дата/время записи</param>
        /// <param name="rec_method">Метод вызывается при каждом добавлении новой записи</param>
        /// <returns>Вернет false, если записи больше не необходимы</returns>
        private bool RecordAnalyze(List<RecordData> list, DataTable table, string record, string file_name, string computer_name, string source_name, string[] by_fields, int begin, int end, DateTime datetime, StringFilterGroup expressions, GettingRecord rec_method, GettingData data_in) 
        {
            // A return of false means processing should stop, for example when the container for
            // the chosen mode is null or the filter has no conditions.
            if (data_in == GettingData.List  && list  == null)  return false;
            if (data_in == GettingData.DataTable && table == null)  return false;
            // A return of true below means the record was skipped but processing may go on.
            if (expressions != null && expressions.IsEmpty)   return false; 

            DataRow     row          = null;

            bool        result       = true;

            MessagesType    messages_type = MessagesType.Information;

            // Without a filter, messages_type stays Information, so every record is accepted.
            if (expressions != null) 
            {
                // The source-name filter is applied before any expression is evaluated.
                if (expressions.IsFilterBySourceNames && !expressions.FilterBySourceNames.Contains(source_name)) 
                    return true;

                // The filter classifies the full record text, and that classification becomes the
                // record's severity.
                messages_type = expressions.Result(record);

                if (messages_type == MessagesType.Exclude) 
                    return true;

                if (!expressions.GettingError && messages_type == MessagesType.Error) 
                    return true;

                if (!expressions.GettingWarning && messages_type == MessagesType.Warning) 
                    return true;

                if (!expressions.GettingInformation && messages_type == MessagesType.Information) 
                    return true;
            }

            // Reached only when expressions returned Unknown, since the default is Information.
            if (messages_type == MessagesType.Unknown) 
                return true;

            // by_fields needs at least six entries (indices 0 and 3–5 are read directly). Index 6,
            // the message, is optional.
            string      thread_name = by_fields[0];

            string      record_type = by_fields[3];
            if (record_type == String.Empty) 
                record_type = "(unknown)";

            string      group_type  = by_fields[4];
            if (group_type == String.Empty) 
                group_type = "(unknown)";

            // Empty strings in fields 3–5 and a missing or empty message are all replaced by
            // "(unknown)" before storing.
            string      group_type_low = by_fields[5];
            if (group_type_low == String.Empty) 
                group_type_low = "(unknown)";

            string      message     = null;
            if (by_fields.Length >= 7) 
                message = by_fields[6];

            if (message == null || message == String.Empty) 
                message = "(unknown)";

            string info_str = String.Format("{0}\nGroup type: {1}\nRecord type: {2}\nThread name: {3}\nMessage: {4}", datetime, record_type, group_type, message, group_type_low);

            // Maps the filter's MessagesType to the EventLogEntryType stored in RecordData and in
            // column 2.
            EventLogEntryType   msg_type = EventLogEntryType.Error;

            if (messages_type == MessagesType.Error)            msg_type = EventLogEntryType.Error;
            else if (messages_type == MessagesType.Warning)     msg_type = EventLogEntryType.Warning;
            else if (messages_type == MessagesType.Information) msg_type = EventLogEntryType.Information;
            else return false; // Неизвестный тип - не может быть

            RecordData          rec  = null;

            if (data_in == GettingData.List) 
            {
                // In List mode, the callback sees each record before it is added to the list.
                rec = new RecordData(thread_name, source_name, datetime, record_type, group_type, group_type_low, message, msg_type);

                if (rec_method != null) 
                    rec_method(rec);

                list.Add(rec);
            }

            if (data_in == GettingData.DataTable) 
            {
                // The column layout 0–8 written here matches the values of the Fields enum, which
                // GetDuration uses as column indices.
                row = table.NewRow();

                row[0] = computer_name;
                row[1] = source_name;
                row[2] = msg_type.ToString();
                row[3] = thread_name;
                row[4] = datetime;
                row[5] = record_type;
                row[6] = group_type;
                row[7] = group_type_low;
                row[8] = message;

                // Runs before Rows.Add, so the duration columns are already set when the row
                // enters the table.
                if (this.IsDurationField) 
                    GetDuration(row);

                table.Rows.Add(row);
            }

            // Stays true on every path that reaches here, so a record that is added never stops
            // processing.
            return result;
        }

        #endregion

        #region Методы вывода информации в журнал и вызова события обработки записи

        /// <summary>
        /// Does nothing when no StatusJurnalMethod is set. Otherwise it wraps the arguments in a
        /// JurnalMessage and passes it to the delegate synchronously.
        /// </summary>
        private void AppendInJurnal(string infostr, string source_name, int event_id, EventLogEntryType msg_type, bool fatal) 
        {	
            JurnalMessage msg = null;

            if (this.StatusJurnalMethod == null) return;

            msg = new JurnalMessage(infostr, source_name, event_id, msg_type, fatal);

            StatusJurnalMethod(msg);
        }
	
        #endregion

        #region Конструкторы

        /// <summary>
        /// Метод инициализации парсера - чтобы избежать ненужного дублирования кода конструкторов
        /// </summary>
        /// <param name="method"></param>
        /// <param name="interval"></param>
        /// <param name="duration_regexp_filename"></param>
        /// <param name="files"></param>
        /// <param name="clear_positions"></param>
        private void Initialization(InStatusJurnal method, int interval, string duration_regexp_filename, FilesHistory files, bool clear_positions)
        {
            // These resets run before the file name is applied, so the duration state comes only
            // from the path given here.
            this.ProgressCallback = null;
            this.DurationSelect   = null;

            // Goes through the property setter: an empty or nonexistent path leaves
            // IsDurationField false and DurationSelect null.
            DurationRegExpFileName = duration_regexp_filename;

            this.StatusJurnalMethod = method;
            this.Interval           = interval;

            this.Files = files;

            // With a null history, clear_positions has no effect.
            if (this.Files != null && clear_positions) 
                this.Files.ClearAllPositions();
        }

        /// <summary>
        /// The other constructors pass String.Empty as the duration file, so duration columns are
        /// never filled, and they default the interval to 100.
        /// </summary>
        public LogParser(InStatusJurnal method, int interval, string duration_regexp_filename, FilesHistory files, bool clear_positions)
        {
            Initialization(method, interval, duration_regexp_filename, files, clear_positions);
        }

        public LogParser(InStatusJurnal method, int interval, FilesHistory files, bool clear_positions)
        {
            string duration_regexp_filename = String.Empty;

            Initialization(method, interval, duration_regexp_filename, files, clear_positions);
        }

        /// <summary>
        /// Uses a fixed interval of 100, with duration extraction disabled.
        /// </summary>
        public LogParser(InStatusJurnal method, FilesHistory files, bool clear_positions)
        {
            string duration_regexp_filename = String.Empty;
            int interval = 100;

            Initialization(method, interval, duration_regexp_filename, files, clear_positions);
        }

        public LogParser(FilesHistory files, bool clear_positions)
        {
            string duration_regexp_filename = String.Empty;
            int interval = 100;

            Initialization(null, interval, duration_regexp_filename, files, clear_positions);
        }

        /// <summary>
        /// Passes clear_positions as true, but with null files nothing is cleared.
        /// </summary>
        public LogParser()
        {
            string duration_regexp_filename = String.Empty;
            int interval = 100;

            Initialization(null, interval, duration_regexp_filename, null, true);
        }

        #endregion

        #region Методы получения информации в формате List<RecordData> или DataTable

        /// <summary>
        /// The other DataByPeriod and DataByAll overloads end in the six-argument form, passing
        /// null for any list, filter or callback that is not supplied.
        /// </summary>
        public List<RecordData> DataByPeriod(DateTime begin, DateTime end, StringFilterGroup expressions, ManualResetEvent stop_event)
        {
            return DataByPeriod(null, begin, end, expressions, stop_event);
        }

        public List<RecordData> DataByPeriod(List<RecordData> datalist, DateTime begin, DateTime end, StringFilterGroup expressions, ManualResetEvent stop_event)
        {
            return DataByPeriod(datalist, begin, end, expressions, stop_event, null);
        }


        /// <summary>
        /// GetData returns object; a null result is passed on as null, and anything else is cast to
        /// the list.
        /// </summary>
        public List<RecordData> DataByPeriod(List<RecordData> datalist, DateTime begin, DateTime end, StringFilterGroup expressions, ManualResetEvent stop_event, GettingRecord rec_method)
        {
            object data = null;

            // GettingData.List makes RecordAnalyze fill RecordData objects rather than rows.
            data = GetData(datalist, begin, end, expressions, stop_event, rec_method, GettingData.List);

            if (data != null) 
                return (List<RecordData>)data;

            return null;
        }
     
        public List<RecordData> DataByAll(ManualResetEvent stop_event)
        {
            return DataByAll(null, stop_event);
        }

        /// <summary>
        /// DateTime.MinValue and DateTime.MaxValue span every possible record time, and no filter
        /// is applied.
        /// </summary>
        public List<RecordData> DataByAll(List<RecordData> datalist, ManualResetEvent stop_event)
        {
            return  DataByPeriod(datalist, DateTime.MinValue, DateTime.MaxValue, null, stop_event);
        }

        public List<RecordData> DataByAll(List<RecordData> datalist, ManualResetEvent stop_event, GettingRecord rec_method)
        {
            return  DataByPeriod(datalist, DateTime.MinValue, DateTime.MaxValue, null, stop_event, rec_method);
        }

        public DataTable DataTableByPeriod(DateTime begin, DateTime end, StringFilterGroup expressions, ManualResetEvent stop_event)
        {
            return DataTableByPeriod(null, begin, end, expressions, stop_event);
        }

        public DataTable DataTableByPeriod(DataTable datatable, DateTime begin, DateTime end, StringFilterGroup expressions, ManualResetEvent stop_event)
        {
            return DataTableByPeriod(datatable, begin, end, expressions, stop_event, String.Empty);
        }

        /// <summary>
        /// An empty sql_where returns GetData's table as is. A non-empty one returns a new table
        /// holding only the rows that match it.
        /// </summary>
        public DataTable DataTableByPeriod(DataTable datatable, DateTime begin, DateTime end, StringFilterGroup expressions, ManualResetEvent stop_event, string sql_where)
        {
            object data = null;

            // BeginLoadData suspends notifications, index maintenance and constraint checks while
            // rows are added, and EndLoadData turns them back on.
            if (datatable != null) datatable.BeginLoadData();
            data = GetData(datatable, begin, end, expressions, stop_event, null, GettingData.DataTable);
            if (datatable != null) datatable.EndLoadData();

            if (data == null) return null;

            DataTable   tmp_table = (DataTable)data;
		
		
            DataTable   sql_table = null;

            // Выборка по определенной информации

            if (tmp_table != null && sql_where != String.Empty) 
            {
                // The copy gets only column names and types, not keys or constraints.
                sql_table = new DataTable(tmp_table.TableName);
                foreach (DataColumn column in tmp_table.Columns) 
                    sql_table.Columns.Add(column.ColumnName, column.DataType);

                try 
                {
                    // The string uses DataTable.Select filter syntax. An expression that is
                    // invalid, or names an unknown column, throws and makes the method return
                    // null.
                    DataRow[]   where_rows = tmp_table.Select(sql_where);

                    foreach (DataRow row in where_rows) 
                        sql_table.Rows.Add(row.ItemArray);
                }
                catch (Exception) 
                {
                    return null;
                }

                // Empties the table GetData returned, which can be the caller's datatable, so the
                // filtered copy is the only table left with rows.
                tmp_table.Clear();

                return sql_table; // Полученная выборка в табличном виде
            }

            return tmp_table;
        }


        /// <summary>
        /// A null container, stop event and filter, with an empty where clause, all resolve to the
        /// four-argument overload.
        /// </summary>
        public DataTable DataTableByAll()
        {
            return DataTableByAll(null, null, null, String.Empty);
        }


        public DataTable DataTableByAll(string sql_where)
        {
            return DataTableByAll(null, null, null, sql_where);
        }


        public DataTable DataTableByAll(StringFilterGroup expressions)
        {
            return DataTableByAll(expressions, String.Empty);
        }

        /// <summary>
        /// The typed filter argument selects the DataTable, StringFilterGroup, string overload,
        /// which passes a null stop event.
        /// </summary>
        public DataTable DataTableByAll(StringFilterGroup expressions, string sql_where)
        {
            return DataTableByAll(null, expressions, sql_where);
        }

        public DataTable DataTableByAll(DataTable datatable, StringFilterGroup expressions, string sql_where)
        {
            return DataTableByAll(datatable, null, expressions, sql_where);
        }

        public DataTable DataTableByAll(ManualResetEvent stop_event)
        {
            return DataTableByAll(stop_event, String.Empty);
        }

        public DataTable DataTableByAll(ManualResetEvent stop_event, string sql_where)
        {
            return DataTableByAll(null, stop_event, sql_where);
        }

        public DataTable DataTableByAll(DataTable datatable, ManualResetEvent stop_event, string sql_where)
        {
            return DataTableByAll(datatable, stop_event, null, sql_where);
        }

        public DataTable DataTableByAll(DataTable datatable, ManualResetEvent stop_event, StringFilterGroup expressions)
        {
            return DataTableByAll(datatable, stop_event, expressions, String.Empty);
        }

        /// <summary>
        /// All DataTableByAll overloads end here, with the full DateTime range.
        /// </summary>
        public DataTable DataTableByAll(DataTable datatable, ManualResetEvent stop_event, StringFilterGroup expressions, string sql_where)
        {
            return DataTableByPeriod(datatable, DateTime.MinValue, DateTime.MaxValue, expressions, stop_event, sql_where);
        }
	
        #endregion

        #region Геттеры и сеттеры

        /// <summary>
        /// Setting this property is the only place the duration rules are loaded or dropped.
        /// </summary>
        public string DurationRegExpFileName
        {
            set 
            {
                DurationSelect = null;
                // File.Exists returns false for null or empty strings, so those values disable
                // duration extraction.
                IsDurationField = File.Exists(value);

                if (!IsDurationField) 
                    pDurationRegExpFileName = String.Empty;
                else 
                {
                    pDurationRegExpFileName = value; // Имя файла дубулируется только в случае если такой файл существует
                    // Reads the stored path back through the getter and builds the rule groups
                    // from that file.
                    DurationSelect = new DurationRegExp(DurationRegExpFileName);
                }
            }

            get 
            {
                return pDurationRegExpFileName;
            }
        }
        #endregion

    }

    /// <summary>
    /// Values are column indices in the rows built by RecordAnalyze. ThreadID and ThreadName share
    /// 3, and DateTime 4 and Message 8 are the columns GetDuration reads.
    /// </summary>
    [Serializable]
    public enum Fields 
    {
        ThreadID		= 3,
        JurnalMsg		= 2,
        SourceName		= 1,
        ComputerName	    = 0,
        Unknown		        = -1,
        Message             = 8,
        ThreadName          = 3,
        RecordType          = 5,
        GroupType	        = 6,
        DateTime            = 4
    }

    /// <summary>
    /// Chooses whether RecordAnalyze appends RecordData objects to a list or rows to a DataTable.
    /// </summary>
    public enum GettingData 
    {
        List		= 0,
        DataTable	= 1
    }

    public enum StringFilterResult 
    {
        Yes        = 0,
        No         = 1,
        Error      = 2
    }

    /// <summary>
    /// RecordAnalyze drops records classified as Exclude or Unknown. Error, Warning and Information
    /// are kept only when the filter's matching Getting… flag is set.
    /// </summary>
    public enum MessagesType 
    {
        Unknown       = 0,
        Exclude       = 1,
        Error         = 2,
        Warning       = 3,
        Information   = 4,
    }
	
	
	// Определение делегатов
	
    public delegate void    InStatusJurnal(JurnalMessage msg);

    /// <summary>
    /// In List mode, called once for each accepted record before it is added.
    /// </summary>
    public delegate void    GettingRecord(RecordData record);

    /// <summary>
    /// Takes an overall file percentage, a percentage for the current file, and the current file's
    /// name.
    /// </summary>
    public delegate bool    ProgressMethod (int files_percent, int file_read_percent, string file_name);
	
}
