// Stands in for the native broadcast engine's console: it answers the engine's data commands on the
// host's main thread before the run loop sees a line; other lines ("stop") go on to the run loop.
//   folders                     the schedule folders
//   schedule PATH yyyy-MM-dd    a folder's day schedule with its blocks
//   element ID                  a media element of the library: data, attributes, markup, file info
//   user LOGIN                  an account
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Solrovan;
using Solrovan.AirSchedule;
using Solrovan.Sys;

namespace SolrovanEngine
{
    class DataConsole : TextReader
    {
        readonly TextReader Input;
        readonly TextWriter Output;

        public DataConsole(TextReader input, TextWriter output)
        {
            Input = input;
            Output = output;
        }

        /// <summary>
        /// Only ReadLine is overridden, so Read, Peek and ReadToEnd fall through to TextReader's
        /// defaults, which return -1 or an empty string without touching Input.
        /// </summary>
        public override string ReadLine()
        {
            string line;
            while ((line = Input.ReadLine()) != null && Run(line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)))
            {
            }
            return line;
        }

        /// <summary>
        /// False when the line is not a data command.
        /// </summary>
        bool Run(string[] words)
        {
            if (words.Length == 0)
                return false;
            try
            {
                if (words[0] == "folders" && words.Length == 1)
                    Folders();
                else if (words[0] == "schedule" && words.Length == 3)
                    Schedule(words[1], DateTime.ParseExact(words[2], "yyyy-MM-dd", CultureInfo.InvariantCulture));
                else if (words[0] == "element" && words.Length == 2)
                    Element(uint.Parse(words[1], CultureInfo.InvariantCulture));
                else if (words[0] == "user" && words.Length == 2)
                    User(words[1]);
                else
                    return false;
            }
            catch (Exception e)
            {
                Output.WriteLine("error: " + e.Message);
            }
            return true;
        }

        void Folders()
        {
            foreach (IScheduleFolder f in ScheduleManager.GetScheduleFolders(true))
                Output.WriteLine("folder " + f.DbId + " \"" + f.Name + "\" path " + f.Path);
        }

        void Schedule(string path, DateTime date)
        {
            IScheduleFolder folder = ScheduleManager.GetScheduleFolder(path);
            if (folder == null)
            {
                Output.WriteLine("no schedule folder " + path);
                return;
            }
            using (ISchedule s = folder.OpenSchedule(date))
            {
                Output.WriteLine("schedule " + folder.Name + " " + s.Date.ToString("yyyy-MM-dd") + (s.ReadOnly ? " (read-only) " : " ") + s.Path);
                int n = 0;
                foreach (IScheduleBlock b in s.Blocks)
                    Output.WriteLine("  " + ++n + ". \"" + b.Name + "\" time " + b.Time + " (" + b.DeltaTimeMin + ".." + b.DeltaTimeMax + ") size " + b.Size + " type " + b.Type + " " + b.BlockBehaviour + " flags 0x" + b.Flags.ToString("X") + " id " + b.GlobalId + " file " + b.FileName + (b.Comment.Length > 0 ? " comment \"" + b.Comment + "\"" : "") + (b.Description.Length > 0 ? " description \"" + b.Description + "\"" : ""));
                Output.WriteLine("  " + n + " blocks");
            }
        }

        static string Values(List<AttributeValue> values)
        {
            return values == null ? "-" : string.Join(", ", values.ConvertAll(v => v.Name + " (" + v.DbId + ")").ToArray());
        }

        void Element(uint id)
        {
            IMediaElem e = EngineMedia.OpenElement(id);
            if (e == null)
            {
                Output.WriteLine("no element " + id);
                return;
            }
            using ((IDisposable)e)
            {
                Output.WriteLine("element " + e.DbId + " \"" + e.Name + "\" " + e.Type + " id " + e.FullMediaId + " file " + e.FileName);
                Output.WriteLine("  publisher " + e.Publisher + ", owner " + e.OwnerName + ", comment " + e.Comment + ", gain " + e.Gain.ToString(CultureInfo.InvariantCulture));
                Output.WriteLine("  category " + Values(e.Category) + "; artist " + Values(e.Artist) + "; author " + Values(e.Author));
                Output.WriteLine("  file info " + (e.LoadFileInfo() ? "read" : "not read") + ": " + e.SamplingFrequency + " Hz");
                using (Markup m = e.CurrentMarkup)
                {
                    Output.Write("  markup " + m.SmplTotalSize + " samples, playtime " + m.Playtime + " ms, runtime " + m.Runtime + " ms, labels");
                    for (Markup.LabelId l = Markup.LabelId.ID_ROLL_IN; l < Markup.LabelId.ID_COUNT; ++l)
                        if (m.GetMark(l) != EngineMedia.SR_NIL)
                            Output.Write(" " + l + "=" + m.GetMark(l));
                    Output.WriteLine();
                }
            }
        }

        void User(string login)
        {
            Administration.IUser u = EngineUsers.GetUser(login);
            if (u == null)
                Output.WriteLine("no user " + login);
            else
                Output.WriteLine("user " + u.Login + " \"" + u.FullName + "\" id " + u.DbId + (u.Disabled ? " disabled" : "") + ": " + u.Description);
        }
    }
}
