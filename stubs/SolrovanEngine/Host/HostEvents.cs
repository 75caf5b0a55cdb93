// Stands in for the other hosts of the native engine's network (commutators, info panels, any
// module on "/host.module"): the host program's console plays them. It says that a host connected,
// fires events by hand, and prints the events sent to other hosts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Solrovan;
using Solrovan.Events;

namespace SolrovanEngine
{
    /// <summary>
    /// The host's console input, with its event commands taken out:
    ///   host NAME                         the host NAME connected (HOST_CONNECTED, HOST_NAME=NAME)
    ///   fire TYPE SENDER RECEIVER ITEMS   fires an event ("-" is an empty address); ITEMS are
    ///                                     name=value and name{ITEMS}, values may be "quoted"
    ///   sleep MS                          waits
    /// The config's own lines of these kinds run once the plugins are configured. Each event sent
    /// to another host is printed as "sent TYPE SENDER RECEIVER ITEMS".
    /// </summary>
    public class HostConsole : TextReader
    {
        readonly TextReader Input;
        readonly TextWriter Output;
        List<string> Startup = new List<string>();

        public HostConsole(string config_file, TextReader input, TextWriter output)
        {
            Input = input;
            Output = output;
            if (config_file != null)
                foreach (string line in File.ReadAllLines(config_file))
                    if (line.StartsWith("host ") || line.StartsWith("fire ") || line.StartsWith("sleep "))
                        Startup.Add(line);
            EventServer.SentToOtherHost += Print;
        }

        /// <summary>
        /// Runs the event commands up to the next line for the engine (or the end of input), and
        /// lets the events in flight arrive before handing that line over.
        /// </summary>
        public override string ReadLine()
        {
            if (Startup != null)
                foreach (string line in Startup)
                    Handled(line);
            Startup = null;
            string next;
            while ((next = Input.ReadLine()) != null && Handled(next))
            {
            }
            EventServer.WaitIdle(5000);
            return next;
        }

        bool Handled(string line)
        {
            try
            {
                return Execute(line);
            }
            catch (Exception e)
            {
                lock (Output)
                    Output.WriteLine("error: " + e.Message);
                return true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            EventServer.SentToOtherHost -= Print;
            base.Dispose(disposing);
        }

        /// <summary>
        /// False when the line is no event command. A command waits until its events are handled.
        /// </summary>
        public bool Execute(string line)
        {
            string[] words = line.Trim().Split(new char[] { ' ', '\t' }, 5, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == "host")
            {
                IEvent evt = EventManager.CreateFentetorEvent();
                evt.Type = "HOST_CONNECTED";
                evt.SetValue("HOST_NAME", words[1]);
                EventManager.FireEvent(evt);
            }
            else if (words.Length == 2 && words[0] == "sleep")
                Thread.Sleep(int.Parse(words[1]));
            else if (words.Length >= 4 && words[0] == "fire")
            {
                IEvent evt = EventManager.CreateFentetorEvent();
                evt.Type = words[1];
                evt.Sender = words[2] == "-" ? "" : words[2];
                evt.Receiver = words[3] == "-" ? "" : words[3];
                int pos = 0;
                if (words.Length == 5)
                    Parse(evt, words[4], ref pos);
                if (pos < (words.Length == 5 ? words[4].Length : 0))
                    throw new FormatException("Unexpected '}' in: " + line);
                EventManager.FireEvent(evt);
            }
            else
                return false;
            EventServer.WaitIdle(5000);
            return true;
        }

        static void Parse(IValueContainer node, string text, ref int pos)
        {
            while (true)
            {
                while (pos < text.Length && char.IsWhiteSpace(text[pos]))
                    pos++;
                if (pos == text.Length || text[pos] == '}')
                    return;
                int start = pos;
                while (pos < text.Length && "={} \t".IndexOf(text[pos]) < 0)
                    pos++;
                string name = text.Substring(start, pos - start);
                if (name.Length == 0 || pos == text.Length)
                    throw new FormatException("Expected name=value or name{...} at: " + text.Substring(start));
                if (text[pos++] == '{')
                {
                    Parse(node.CreateNode(name), text, ref pos);
                    if (pos == text.Length)
                        throw new FormatException("Missing '}' after: " + name);
                    pos++;
                }
                else
                    node.SetValue(name, ReadValue(text, ref pos));
            }
        }

        static string ReadValue(string text, ref int pos)
        {
            StringBuilder v = new StringBuilder();
            if (pos < text.Length && text[pos] == '"')
            {
                for (pos++; pos < text.Length && text[pos] != '"'; pos++)
                    v.Append(text[pos] == '\\' && pos + 1 < text.Length ? text[++pos] : text[pos]);
                pos++;
            }
            else
                while (pos < text.Length && "} \t".IndexOf(text[pos]) < 0)
                    v.Append(text[pos++]);
            return v.ToString();
        }

        void Print(IEvent evt)
        {
            StringBuilder line = new StringBuilder("sent " + evt.Type + " " + Address(evt.Sender) + " " + Address(evt.Receiver));
            Format(evt, line);
            lock (Output)
                Output.WriteLine(line.ToString());
        }

        static string Address(string a) { return string.IsNullOrEmpty(a) ? "-" : a; }

        /// <summary>
        /// A child without children is a value (name=value), the others are nodes (name{...}).
        /// </summary>
        static void Format(IValueContainer node, StringBuilder text)
        {
            foreach (IValueContainer child in node)
            {
                text.Append(' ').Append(child.ContainerName);
                object value = node.GetValue(child.ContainerName);
                if (value != null && !((IEnumerable)child).GetEnumerator().MoveNext())
                {
                    string v = Convert.ToString(value);
                    if (v.Length == 0 || v.IndexOfAny(new char[] { ' ', '\t', '"', '{', '}', '=' }) >= 0)
                        v = "\"" + v.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
                    text.Append('=').Append(v);
                }
                else
                {
                    text.Append('{');
                    Format(child, text);
                    text.Append(" }");
                }
            }
        }
    }
}
