using System;
using System.IO;

namespace Parser.Tests
{
    /// <summary>
    /// A temporary folder of log files in the format LogParser reads, and a temporary HOME so that
    /// Mono keeps the registry of the tests apart.
    /// </summary>
    public sealed class LogFolder : IDisposable
    {
        public readonly string Path;

        static LogFolder()
        {
            string home = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "parser-home-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("HOME", home);
        }

        public LogFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "parser-logs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
        }

        public static string Line(string time, string type, string group, string message)
        {
            return "  12\t2024-05-01\t" + time + ":000\t" + type + "\t" + group + "\tsub\t" + message + "\n";
        }

        public void Append(string file, params string[] lines)
        {
            File.AppendAllText(System.IO.Path.Combine(Path, file), string.Concat(lines));
        }

        public void Dispose()
        {
            Directory.Delete(Path, true);
        }
    }
}
