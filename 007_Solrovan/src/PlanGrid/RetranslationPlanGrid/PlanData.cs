/*
 * Holds a named plan of days, each with output lines whose axes carry time-ordered source
 * intervals, and moves it between XML and Excel. PlanFromXML rebuilds the day list from an XML
 * element, asking the IPlanInformation to create and validate each line and interval object.
 * PlanToXML writes the same tree back, and SaveToFile and PlanToXMLString serialize its output.
 * ExportToExcel runs on a thread-pool thread and writes one worksheet per day. All of these share
 * the _Days sorted list, whose integer keys are built in PlanFromXML from the day type or the day
 * and month.
 */
namespace Solrovan.PlanGrid.RetranslationPlanGrid
{
  using System;
  using System.Collections;
  using System.Collections.Generic;
  using System.IO;
  using System.Xml;
  using System.Xml.Serialization;
  using System.Globalization;
  using System.Windows.Forms;
  using CComponents;
  using MSExel = Microsoft.Office.Interop.Excel;

  /// <summary>
  /// The XmlRoot name matches the root element that PlanToXML creates, so both paths use the
  /// element name "plan".
  /// </summary>
  [Serializable, XmlRoot("plan")]
  public class PlanData
  {

    #region Constructors and destructors
    /// <summary>
    /// XmlSerializer needs this public parameterless constructor; the fields keep their initial
    /// values: an empty day list and DateTime.MinValue for no date.
    /// </summary>
    public PlanData()
    {
    }

    public PlanData(XmlElement plan, IPlanInformation planinfo, MessageHandler onerror)
    {
      // Loading goes through PlanFromXML, so a null element or planinfo leaves a plan with empty
      // defaults instead of throwing.
      this.PlanFromXML(plan, planinfo, onerror);
    }
    #endregion

    #region Functions
    public void SaveToFile(String filename)
    {
      XmlElement plan = this.PlanToXML();
      if (plan == null)
        throw new Exception("Plan data is not saved to xml");

      // The old file is removed before writing, so a shorter plan leaves none of the previous
      // content behind.
      if (File.Exists(filename))
        File.Delete(filename);

      XmlWriterSettings settings = new XmlWriterSettings();
      settings.Indent = true;
      settings.IndentChars = "  ";
      using (XmlWriter xw = XmlWriter.Create(filename, settings))
        plan.WriteTo(xw);
    }

    public string PlanToXMLString()
    {
      XmlElement plan = this.PlanToXML();
      if (plan == null)
        return null;
      return plan.OuterXml;
    }

    /// <summary>
    /// Errors in single lines or intervals go to onerror, if given, and loading goes on. Errors in
    /// the plan or day attributes are not caught and are thrown to the caller.
    /// </summary>
    public void PlanFromXML(XmlElement plan, IPlanInformation planinfo, MessageHandler onerror)
    {
      if (plan == null || planinfo == null)
        return;
      _Name = plan.GetAttribute("name");      
      // GetAttribute returns an empty string when the attribute is missing, and bool.Parse throws
      // on that, so a plan element must carry "active".
      _IsActive = bool.Parse(plan.GetAttribute("active"));
      string _Date_String = plan.GetAttribute("date");
      // A missing or empty date becomes DateTime.MinValue, the same value PlanToXML uses to leave
      // the attribute out.
      if (String.IsNullOrEmpty(_Date_String))
        _Date = DateTime.MinValue;
      else
        _Date = DateTime.Parse(_Date_String);

      // Earlier days are dropped here, so a reload replaces the plan's content instead of merging
      // into it.
      _Days = new SortedList<int, PlanDayData>();
      XmlNode day = plan.FirstChild;
      if (day == null)
        return;
      planinfo.GetAxises();
      // Reading stops at the first child not named "day", so any later day elements after such a
      // node are ignored.
      while (day != null && day.Name == "day")
      {
        XmlElement dayelm = (XmlElement)day;
        PlanDayData daydata = new PlanDayData();

        string type = dayelm.GetAttribute("type");
        // A day without a type attribute is skipped entirely, because its key could not be
        // computed.
        if (String.IsNullOrEmpty(type))
        {
          day = day.NextSibling;
          continue;
        }
          
        daydata.DayType = (WeekDayEnum)int.Parse(type);
        if (daydata.DayType == WeekDayEnum.WD_MONTH_DAY)
        {
          string day_value = dayelm.GetAttribute("day");
          daydata.Day = byte.Parse(day_value);
          string month = dayelm.GetAttribute("month");
          daydata.Month = byte.Parse(month);
        }

        XmlNode line = day.FirstChild;
        while (line != null && line.Name == "line")
        {
          XmlElement lineelm = (XmlElement)line;
          LineData linedata = new LineData();
          linedata.Type = lineelm.GetAttribute("type");
          // planinfo builds the metadata object from the line type string. A null result means the
          // type is unknown, and the line is reported and skipped.
          linedata.MetaData = planinfo.CreateLineObject(linedata.Type);
          ILineObject lineobject = (ILineObject)linedata.MetaData;
          if (lineobject != null)
            lineobject.LoadFromXML(lineelm);
          string error = null;
          // Validate can set error even when it fails. The generic message is used only when no
          // object was created.
          if (lineobject == null || !planinfo.Validate(lineobject, out error))
          {
            if (onerror != null)
            {
              if (error != null)
                onerror(error);
              else if (lineobject == null)
                onerror("When loading plan \"" + _Name + "\" do not loaded metadata for output line type \"" + linedata.Type + "\"");
            }
            
            line = line.NextSibling;
            continue;
          }
          linedata.UserName = lineobject.UserName;
          if (linedata.AxisData == null)
            linedata.AxisData = new Dictionary<String, SortedList<TimeSpan, IntervalData>>();
          XmlNode axis = line.FirstChild;
          while (axis != null && axis.Name == "axis")
          {
            XmlElement axiselm = (XmlElement)axis;
            String axistype = axiselm.GetAttribute("type");
            try
            {

              // A repeated axis type keeps the first one read. The continue still runs the finally
              // block, so the loop moves to the next sibling.
              if (linedata.AxisData.ContainsKey(axistype))
                continue;
              SortedList<TimeSpan, IntervalData> intervals = new SortedList<TimeSpan, IntervalData>();
              XmlNode interval = axis.FirstChild;
              while (interval != null && interval.Name == "interval")
              {
                XmlElement intervalelm = (XmlElement)interval;
                try
                {
                  // The line object decides, by axis type, which interval object to create. A null
                  // result skips the interval without a report.
                  ISourceInfo sinfo = (ISourceInfo)((ILineData)lineobject).CreateInterval(axistype);
                  if (sinfo == null)
                    continue;
                  if (sinfo != null)
                    sinfo.LoadFromXML(intervalelm);
                  // Intervals that fail validation are reported and dropped. The rest of the axis
                  // still loads.
                  if (sinfo == null || !planinfo.Validate(sinfo, out error))
                  {
                    if (onerror != null)
                    {
                      if (error != null)
                        onerror(error);
                      else if (sinfo == null)
                        onerror("When loading plan \"" + _Name + "\" do not loaded metadata for input source to axis type \"" + axistype + "\"");
                    }
                    continue;
                  }
                  IntervalData id = new IntervalData(sinfo);
                  String begin = intervalelm.GetAttribute("begin");                    
                  id.UserName = sinfo.UserName;
                  id.Begin = TimeSpan.Parse(begin);
                  id.Comment = intervalelm.GetAttribute("comment");
                  // Intervals are keyed by start time, so a second interval with the same begin
                  // value is dropped silently.
                  if (intervals.ContainsKey(id.Begin))
                    continue;

                  intervals.Add(id.Begin, id);
                }
                catch (Exception exc)
                {
                  if (onerror != null)
                    onerror("When loading plan \"" + _Name + "\" an interval of axis type \"" + axistype + "\" is not loaded: " + exc.Message);
                  continue;
                }
                finally
                {
                  interval = interval.NextSibling;
                }
              }
              linedata.AxisData.Add(axistype, intervals);
            }
            catch
            {
              continue;
            }
            finally
            {
              axis = axis.NextSibling;
            }
          }
            
          daydata.Lines.Add(lineobject.UID, linedata);
          line = line.NextSibling;
        }
        // Month-day entries get a key from the day and month bytes. For day 5 and month 3 on a
        // little-endian machine this is 0x0305, which is 773. Other days use the DayType value.
        int day_key = 0;
        if (daydata.DayType == WeekDayEnum.WD_MONTH_DAY)
          day_key = BitConverter.ToInt16(new byte[] { daydata.Day, daydata.Month }, 0);
        else
          day_key = (short)WeekDayEnumToBlockType(daydata.DayType);

        // SortedList.Add throws on a duplicate key, so two days with the same type or date stop
        // the load here.
        _Days.Add(day_key, daydata);
        day = day.NextSibling;
      }
    }

    public XmlElement PlanToXML()
    {
      XmlDocument xmld = new XmlDocument();
      // A new XmlDocument is built on each call, and the returned element belongs to it, not to
      // any document the plan was loaded from.
      xmld.LoadXml("<?xml version='1.0' encoding='UTF-8'?><plan />");
      XmlElement plan = xmld.DocumentElement;      
      plan.SetAttribute("name", _Name);
      // bool.ToString writes "True" or "False", which bool.Parse in PlanFromXML reads back.
      plan.SetAttribute("active", _IsActive.ToString());
      if (_Date != DateTime.MinValue)
        plan.SetAttribute("date", _Date.ToString("yyyy.MM.dd"));

      if (_Days == null || _Days.Count == 0)
        return plan;

      // Days are written in ascending key order from the sorted list, not in the order they were
      // loaded.
      foreach (int daykey in _Days.Keys)
      {
        PlanDayData day = _Days[daykey];
        XmlElement dayelm = xmld.CreateElement("day");
        dayelm.SetAttribute("type", ((int)day.DayType).ToString());
        if (day.DayType == WeekDayEnum.WD_MONTH_DAY)
        {
          dayelm.SetAttribute("day", day.Day.ToString());
          dayelm.SetAttribute("month", day.Month.ToString());
        }
        foreach (String lineuid in day.Lines.Keys)
        {
          LineData line = day.Lines[lineuid];
          XmlElement lineelm = xmld.CreateElement("line");
          lineelm.SetAttribute("type", line.Type);
          // Each line's metadata writes its own attributes or children onto the line element, and
          // each interval's metadata does the same on its interval element below.
          line.MetaData.SaveToXML(lineelm);
          foreach (String axistype in line.AxisData.Keys)
          {
            SortedList<TimeSpan, IntervalData> intervals = line.AxisData[axistype];
            XmlElement axiselm = xmld.CreateElement("axis");
            axiselm.SetAttribute("type", axistype);
            foreach (TimeSpan begin in intervals.Keys)
            {
              IntervalData interval = intervals[begin];
              XmlElement intervalelm = xmld.CreateElement("interval");
              intervalelm.SetAttribute("begin", begin.ToString());
              if (!String.IsNullOrEmpty(interval.Comment))
                intervalelm.SetAttribute("comment", interval.Comment.Trim());
              interval.MetaData.SaveToXML(intervalelm);
              axiselm.AppendChild(intervalelm);
            }
            lineelm.AppendChild(axiselm);
          }
          dayelm.AppendChild(lineelm);
        }
        plan.AppendChild(dayelm);
      }
      return plan;
    }

    public void ExportToExcel(UserControl invoke_control, String plan_name)
    {
      // With no days nothing is shown, and no Excel instance or dialog is created.
      if (_Days.Count == 0)
        return;

      PlanData bs = this;

      Solrovan.PlanGrid.Excel.frmToExcelProgress fToExcelProgress = new Solrovan.PlanGrid.Excel.frmToExcelProgress();
      fToExcelProgress.Info = "Exporting...";
      // The progress form is created and shown on the calling UI thread. The worker then reaches
      // it only through Invoke.
      fToExcelProgress.Show();

      System.Threading.ThreadPool.QueueUserWorkItem(delegate(Object s)
      {
        CultureInfo storeCultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
        // The worker thread runs under en-US while it calls Excel interop, and the outer finally
        // restores the thread's culture.
        System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");

        try
        {
          bool saved = false;
          MSExel.ApplicationClass excelApp = null;
          MSExel.Workbook wb = null;
          try
          {
            MethodInvoker closeProgress = null;
            Object missingValue = System.Reflection.Missing.Value;
            excelApp = new MSExel.ApplicationClass();
            wb = excelApp.Workbooks.Add(MSExel.XlWBATemplate.xlWBATWorksheet);


            String plan_filename = plan_name + ".xls";

            SaveFileDialog savePlanExcelDlg = new SaveFileDialog();
            savePlanExcelDlg.Filter = "Excel 97/2003 (*.xls)|*.xls";
            savePlanExcelDlg.RestoreDirectory = true;
            savePlanExcelDlg.FileName = plan_filename;
            
            // The save dialog must run on the UI thread, so it goes through invoke_control.
            // Setting plan_filename to null is how the worker learns of a cancel.
            invoke_control.Invoke(new MethodInvoker(delegate()
            {
              if (savePlanExcelDlg.ShowDialog() != DialogResult.OK)
              plan_filename = null;
              fToExcelProgress.Focus();
            }));


            // Returning here still runs both finally blocks, so Excel is quit and the progress
            // form is closed.
            if (plan_filename == null)
              return;

            plan_filename = savePlanExcelDlg.FileName;
            
            try
            {
              if (System.IO.File.Exists(plan_filename))
                System.IO.File.Delete(plan_filename);
            }
            catch
            {
              // closeProgress closes the form and nulls the variable, so the finally block below
              // does not try to close it again.
              invoke_control.Invoke(closeProgress ?? (closeProgress = delegate() { fToExcelProgress.Close(); fToExcelProgress = null; }));
              MessageBox.Show(string.Format(Localization.Getting.EO("File {0} is blocked other process.", "Файл {0} занят другим приложением."), plan_filename), Localization.Getting.EO("Warning", "Внимание"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
              return;
            }
            // The workbook is bound to the chosen path before any sheets are filled, so the later
            // wb.Save writes to that file.
            wb.SaveAs(plan_filename, MSExel.XlFileFormat.xlXMLSpreadsheet, missingValue, missingValue, false, false, MSExel.XlSaveAsAccessMode.xlNoChange, missingValue, missingValue, missingValue, missingValue, missingValue);
            int plansCount = bs._Days.Count;
            fToExcelProgress.Invoke(new MethodInvoker(delegate() { fToExcelProgress.MaxProgress1 = plansCount; }));
            MSExel.Worksheet sh = (MSExel.Worksheet)wb.ActiveSheet;
            // Days are exported from the last key to the first. Sheets.Add with no Before or After
            // inserts before the active sheet, so the first day ends up leftmost.
            for (int i = plansCount - 1; i >= 0; i--)
            {
              int plan_key = bs._Days.Keys[i];
              PlanDayData pd = bs._Days[plan_key];
              // The progress counts days done: with 3 days, i = 2 shows 0 and i = 0 shows 2.
              // Invoke is synchronous, so the captured i is still current.
              fToExcelProgress.Invoke(new MethodInvoker(delegate() { fToExcelProgress.Progress1 = plansCount - (i + 1); }));
              pd.ExportToExcelSheet(wb, sh, fToExcelProgress);
              if (fToExcelProgress.IsCanceling)
                break;
              // A new sheet is added only when another day remains, so no empty sheet trails the
              // last one.
              if (i - 1 >= 0)
              {
                System.Windows.Forms.Application.DoEvents();
                sh = (MSExel.Worksheet)wb.Sheets.Add(missingValue, missingValue, 1, missingValue);
              }
            }
            // A cancel leaves saved false. The finally block then closes the workbook without
            // saving and quits Excel.
            saved = !fToExcelProgress.IsCanceling;
            if (saved)
            {
              excelApp.Visible = true;
              wb.Save();
              wb.Activate();
            }
          }
          finally
          {
            if (!saved && excelApp != null && wb != null && excelApp.Workbooks != null)
            {
              wb.Close(false, false, false);
              excelApp.Quit();
            }
            if (fToExcelProgress != null)
              fToExcelProgress.Invoke(new MethodInvoker(delegate() { fToExcelProgress.Close(); }));
          }
        }
        catch (Exception)
        {
          // Every exception that escapes the export lands here and shows this message, whatever
          // its cause.
          MessageBox.Show(Localization.Getting.EO("The application MS Excel not installed on this computer.", "Приложение MS Excel не установлено на данном компьютере."), Localization.Getting.EO("Warning", "Внимание"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        finally
        {
          System.Threading.Thread.CurrentThread.CurrentCulture = storeCultureInfo;
        }
      });
    }
    #endregion

    #region Properties
    public DateTime Date
    {
      get { return _Date; }
      set { _Date = value; }
    }

    public bool IsActive
    {
      get { return _IsActive; }
      set { _IsActive = value; }
    }

    public String Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    public SortedList<int, PlanDayData> Days
    {
      get { return _Days; }
      // Assigning the same list instance does nothing. Any other value, null included, replaces
      // the list.
      set { if (_Days == value) return; _Days = value; }
    }
    #endregion  

    #region Static
    /// <summary>
    /// Unknown values and WD_MONTH_DAY both map to DayType.Other. Through the short cast in
    /// PlanFromXML, this value becomes the day key for all non-month-day entries.
    /// </summary>
    public static DayType WeekDayEnumToBlockType(WeekDayEnum dayenum)
    {
      DayType result = DayType.Other;
      switch (dayenum)
      {
        case WeekDayEnum.WD_ANY_DAY:
          return DayType.AllDays;
        case WeekDayEnum.WD_WEEKEND:
          return DayType.Weekend;
        case WeekDayEnum.WD_WORK:
          return DayType.Working;
        case WeekDayEnum.WD_TO_SAVING_TIME_25H:
          return DayType.ToSavingTime25H;
        case WeekDayEnum.WD_TO_WINTER_TIME_23H:
          return DayType.ToWinterTime23H;
        case WeekDayEnum.WD_MON:
          return DayType.Monday;
        case WeekDayEnum.WD_TUES:
          return DayType.Tuesday;
        case WeekDayEnum.WD_WEDNES:
          return DayType.Wednesday;
        case WeekDayEnum.WD_THURS:
          return DayType.Thursday;
        case WeekDayEnum.WD_FRI:
          return DayType.Friday;
        case WeekDayEnum.WD_SATUR:
          return DayType.Saturday;
        case WeekDayEnum.WD_SUN:
          return DayType.Sunday;
        case WeekDayEnum.WD_MONTH_DAY:
          return DayType.Other;
      }
      return result;
    }

    /// <summary>
    /// This is the inverse of WeekDayEnumToBlockType: Other and unknown values map back to
    /// WD_MONTH_DAY, so each named day type makes the round trip unchanged.
    /// </summary>
    public static WeekDayEnum BlockTypeToWeekDayEnum(DayType dayenum)
    {
      WeekDayEnum result = WeekDayEnum.WD_MONTH_DAY;
      switch (dayenum)
      {
        case DayType.AllDays:
          return WeekDayEnum.WD_ANY_DAY;
        case DayType.Weekend:
          return WeekDayEnum.WD_WEEKEND;
        case DayType.Working:
          return WeekDayEnum.WD_WORK;
        case DayType.ToSavingTime25H:
          return WeekDayEnum.WD_TO_SAVING_TIME_25H;
        case DayType.ToWinterTime23H:
          return WeekDayEnum.WD_TO_WINTER_TIME_23H;
        case DayType.Monday:
          return WeekDayEnum.WD_MON;
        case DayType.Tuesday:
          return WeekDayEnum.WD_TUES;
        case DayType.Wednesday:
          return WeekDayEnum.WD_WEDNES;
        case DayType.Thursday:
          return WeekDayEnum.WD_THURS;
        case DayType.Friday:
          return WeekDayEnum.WD_FRI;
        case DayType.Saturday:
          return WeekDayEnum.WD_SATUR;
        case DayType.Sunday:
          return WeekDayEnum.WD_SUN;
        case DayType.Other:
          return WeekDayEnum.WD_MONTH_DAY;
      }
      return result;
    }

    #endregion  

    #region Private
    private bool _IsActive;
    private String _Name;
    /// <summary>
    /// DateTime.MinValue stands for no date: PlanToXML leaves the attribute out, and PlanFromXML
    /// restores this value when the attribute is missing.
    /// </summary>
    private DateTime _Date = DateTime.MinValue;
    /// <summary>
    /// The list starts empty, so PlanToXML and ExportToExcel work on a new plan. A null assigned
    /// through Days is not guarded against.
    /// </summary>
    private SortedList<int, PlanDayData> _Days = new SortedList<int, PlanDayData>();
    #endregion  
  }
}
