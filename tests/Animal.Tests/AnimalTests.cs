/*
 * Drives the tray program end to end through xUnit facts. Each fact runs a static body inside
 * InDomain. The body calls Start, which writes the .ini settings, launches the entry point on its
 * own thread and waits for the tray icon. It then reads the log file to check what the program
 * did, and always finishes with Exit, which clicks the menu's Exit item and checks that the thread
 * returns 0. The fields log and exitCode carry the log path and the entry point's result from
 * Start to Log and Exit, so a body must call Start first.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Runs the program's own Main, each time in a fresh AppDomain (Mono's WinForms quits only the
// first message loop of a domain), with the stand-in of its native half logging to a temp file
// named in the settings beside Animal.exe.
public class AnimalTests
{
    /// <summary>
    /// Path of the temp log file named in the settings. Each Start call sets it anew, and each
    /// fresh domain has its own copy.
    /// </summary>
    static string log;
    /// <summary>
    /// Boxed return value of the entry point, written by the main thread once it returns and
    /// compared with 0 in Exit.
    /// </summary>
    static object exitCode;

    /// <summary>
    /// Creates a domain whose ApplicationBase is the test assembly's folder, so the program's
    /// assemblies load from there. It runs the body in that domain and unloads the domain even when
    /// the body throws.
    /// </summary>
    static void InDomain(CrossAppDomainDelegate body)
    {
        AppDomain domain = AppDomain.CreateDomain("Animal", null,
            new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(AnimalTests).Assembly.Location) });
        try { domain.DoCallBack(body); }
        finally { AppDomain.Unload(domain); }
    }

    /// <summary>
    /// Writes the settings beside the program's exe, with the same name and an .ini extension. They
    /// hold the given server, stream /animal, a 50 ms poll and the new log path. Start then runs
    /// the entry point on a new thread and blocks until the tray icon exists and is visible,
    /// failing after about 10 s.
    /// </summary>
    static Thread Start(string server)
    {
        string exe = typeof(AnimalNotify).Assembly.Location;
        log = Path.GetTempFileName();
        File.WriteAllText(Path.ChangeExtension(exe, ".ini"),
            "[ANIMAL]\nServer=" + server + "\nStream=/animal\nPollMs=50\nLogFile=" + log + "\n");
        // Cleared so the wait below only succeeds once the program has set an icon of its own.
        AnimalNotify.Icon = null;
        Thread main = new Thread(() => exitCode = typeof(AnimalNotify).Assembly.EntryPoint.Invoke(null, null));
        main.Start();
        Until(() => AnimalNotify.Icon != null && AnimalNotify.Icon.Visible);
        return main;
    }

    /// <summary>
    /// Re-reads the whole file on every call, so polls in Until see lines appended since the last
    /// read.
    /// </summary>
    static string Log() => File.ReadAllText(log);

    /// <summary>
    /// Polls done every 50 ms, up to 200 times (about 10 s), then asserts one last call, so a
    /// condition that turns true right after the final try still passes.
    /// </summary>
    static void Until(Func<bool> done)
    {
        for (int i = 0; i < 200 && !done(); i++) Thread.Sleep(50);
        Assert.True(done());
    }

    /// <summary>
    /// Single throws when no item or several items carry the text, so a renamed or duplicated menu
    /// entry fails here.
    /// </summary>
    static MenuItem Item(string text) =>
        AnimalNotify.Icon.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == text);

    /// <summary>
    /// The click must end the main thread within 10 s and make the entry point return 0, or the
    /// asserts fail.
    /// </summary>
    static void Exit(Thread main)
    {
        Item("Exit").PerformClick();
        Assert.True(main.Join(10000));
        Assert.Equal(0, exitCode);
    }

    /// <summary>
    /// Hands a static method to InDomain, so no test instance has to cross into the new domain.
    /// </summary>
    [Fact]
    public void StartShowsTrayIconAndPollsConnectInfo() => InDomain(StartShowsTrayIcon);

    static void StartShowsTrayIcon()
    {
        Thread main = Start("http://127.0.0.1:8000");
        try
        {
            // The context menu must hold exactly these two items, in this order.
            Assert.Equal(new[] { "Configure service", "Exit" },
                AnimalNotify.Icon.ContextMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
            // At least three connect-info lines for the server show that polling repeats rather
            // than having run once.
            Until(() => Regex.Matches(Log(), "connect info: http://127.0.0.1:8000").Count >= 3);
            // The stream path from the settings is logged as connect info too.
            Assert.Contains("connect info: /animal", Log());
        }
        finally { Exit(main); }
    }

    [Fact]
    public void ConfigureServiceStartsTheExe() => InDomain(ConfigureService);

    /// <summary>
    /// Clicking the item must start a second process that writes "ANIMAL initialized" under its own
    /// pid into the same log, since it reads the same settings.
    /// </summary>
    static void ConfigureService()
    {
        Thread main = Start("http://127.0.0.1:8000");
        Process child = null;
        try
        {
            Item("Configure service").PerformClick();
            Until(() => OtherPid() != 0);
            child = Process.GetProcessById(OtherPid());
        }
        finally
        {
            // The child stays null when the wait failed, so the kill is skipped and Exit still
            // runs. The child is killed before Exit so it does not outlive the test.
            child?.Kill();
            Exit(main);
        }
    }

    // The pid of another process that started from the same settings.
    static int OtherPid() => Regex.Matches(Log(), @"animal\[(\d+)\]: ANIMAL initialized").Cast<Match>()
        .Select(m => int.Parse(m.Groups[1].Value)).FirstOrDefault(p => p != Process.GetCurrentProcess().Id);

    [Fact]
    public void ExitEndsLoopAndStopsTransmitter() => InDomain(ExitFromMenu);

    /// <summary>
    /// Waits for the first connect-info line, so polling has begun before Exit is clicked.
    /// </summary>
    static void ExitFromMenu()
    {
        Thread main = Start("http://127.0.0.1:8000");
        Until(() => Log().Contains("connect info"));
        Exit(main);
        string text = Log();
        Assert.False(AnimalNotify.Icon.Visible);
        // The first occurrences are compared, and a missing Stop line gives -1 and fails the
        // check.
        Assert.True(text.IndexOf("Stop: http://127.0.0.1:8000") > text.IndexOf("CleanUp"));
        // The trailing \n checks that nothing was logged after the end line.
        Assert.EndsWith("ANIMAL ends\n", text);
    }

    [Fact]
    public void FailedStartNeitherPollsNorStops() => InDomain(FailedStart);

    /// <summary>
    /// With an empty server the program logs a start failure. It must still show the icon and
    /// return 0, but never log connect info or any Stop.
    /// </summary>
    static void FailedStart()
    {
        Thread main = Start("");
        Exit(main);
        string text = Log();
        Assert.Contains("Start: no server set", text);
        Assert.DoesNotContain("connect info", text);
        Assert.DoesNotContain("Stop", text);
    }
}
