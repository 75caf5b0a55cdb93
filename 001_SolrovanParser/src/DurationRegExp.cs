/*
 * Loads a text file of "Name = pattern" lines into groups of compiled regular expressions, each
 * group a SortedList keyed by Fields. LoadFromFile reads the whole file, skips comment lines and
 * lines it cannot parse, and starts a new group at each blank line. The filename constructor just
 * calls it and ignores the result, so a missing file leaves Groups empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Solrovan.Parser
{
    /// <summary>
    ///  Duration way file name after file indication:
    ///   "SourceName = (.*?)"
    ///  
    /// Name source file
    /// and regular expressions for indication fields
    /// in source duration row
    /// 
    /// Example regular expression for a source
    /// SourceName	= "ASPX"
    /// ThreadID	= [ ]*[-]?[\d]{2,8}
    /// GroupType	= "ASPX"
    /// DateTime	= "([\d]{2,4}[-][\d]{1,2}[-][\d]{1,2}[ ])[\d]{1,2}[:][\d]{1,2}[:][\d]{1,2}[:]?[\d]{0,3}?"
    /// RecordType	= "(Info|Error|Warning)"
    /// ThreadName	= ""
    /// Message		= "(.*?)"
    /// </summary>
    public class DurationRegExp
    {
        /// <summary>
        /// One entry per block of the file; within a block each Fields value appears at most once,
        /// and the list keeps them ordered by the enum.
        /// </summary>
        public List<SortedList<Fields, Regex>> Groups;

        public DurationRegExp(string filename)
        {
            this.Groups = new List<SortedList<Fields, Regex>>();
            this.LoadFromFile(filename);
        }


        public DurationRegExp()
        {
            this.Groups = new List<SortedList<Fields, Regex>>();
        }

        public bool LoadFromFile(string filename)
        {
            string[] readfile = null;
            Regex re = null;
            Regex comment = null;
            SortedList<Fields, Regex> bygroup = null;
            string[] strs = null;
            string currentline = null;
            string directive = null;
            Fields field;

            // Groups is emptied before the file check, so a missing file leaves no groups and
            // returns false.
            this.Groups.Clear();

            if (!File.Exists(filename)) { return false; }
            readfile = File.ReadAllLines(filename);
            // The separator is a literal space, equals sign, space; "A=B" without spaces, or a
            // line with a second " = " inside the pattern, splits into other than two parts and is
            // skipped at the length check.
            re = new Regex(" = ");
            comment = new Regex(@"^[ ]*[/]{2}");
            bygroup = null;

            foreach (string tmp in readfile)
            {
                currentline = tmp;
                if (comment.IsMatch(currentline)) { continue; }

                // While Groups is still empty every line gets a fresh list, so the first group
                // really starts at the first recognised directive; repeated blank lines only
                // replace an empty list, because a group joins Groups only on its first field.
                if (((this.Groups.Count == 0)) || (currentline.Trim() == string.Empty))
                {
                    bygroup = new SortedList<Fields, Regex>();
                }

                strs = re.Split(currentline);

                if (strs.Length != 2) { continue; }

                field = Fields.Unknown;
                // Directive names are matched case-insensitively after trimming.
                directive = strs[0].Trim().ToUpper();

                if (directive == "SOURCENAME") { field = Fields.SourceName; }
                else if (directive == "THREADID") { field = Fields.ThreadID; }
                else if (directive == "DATETIME") { field = Fields.DateTime; }
                else if (directive == "GROUPTYPE") { field = Fields.GroupType; }
                else if (directive == "RECORDTYPE") { field = Fields.RecordType; }
                else if (directive == "MESSAGE") { field = Fields.Message; }
                else if (directive == "THREADNAME") { field = Fields.ThreadName; }

                if (field == Fields.Unknown) { continue; }

                // A repeated directive in one group makes SortedList.Add throw ArgumentException,
                // and an invalid pattern makes the Regex constructor throw; neither is caught
                // here.
                bygroup.Add(field, new Regex(strs[1].Trim()));
                // The group is added once, on its first field; later fields change the same list
                // already held in Groups.
                if (bygroup.Count == 1)
                {
                    Groups.Add(bygroup);
                }
            }

            return true;
        }

        public bool SaveInFile(string filename)
        {
            bool result = true;
            return result;
        }
    }
}
