/*
 * Exercises schedule folders and the day schedules they open, using the copied example data.
 * Folder lookups run on the test thread, while opening, editing and disposing a schedule go
 * through the fixture's OnMain, since the engine refuses those calls on other threads. Blocks are
 * compared as Name@Time strings in the order the schedule yields them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Solrovan.AirSchedule;
using SolrovanEngine;
using Xunit;

namespace Solrovan.Data.Tests
{
    [Collection("data")]
    public class ScheduleTests
    {
        readonly DataFixture Engine_;
        /// <summary>
        /// A fixed day that has a schedule file in the main folder's example data.
        /// </summary>
        static readonly DateTime Day = new DateTime(2025, 6, 2);

        public ScheduleTests(DataFixture fixture) { Engine_ = fixture; }

        static List<string> Names(ISchedule s)
        {
            List<string> names = new List<string>();
            foreach (IScheduleBlock b in s.Blocks)
                names.Add(b.Name + "@" + b.Time);
            return names;
        }

        [Fact]
        public void ADayIsWalkedEditedAndSetBackByXml()
        {
            // Listing folders works off the main thread; lookups below find them by short name in
            // any case, MAIN and main alike.
            IScheduleFolder[] folders = ScheduleManager.GetScheduleFolders(true);
            Assert.Equal(new[] { "Main studio", "Archive" }, Array.ConvertAll(folders, f => f.Name));
            Engine_.OnMain(() =>
            {
                using (ISchedule s = ScheduleManager.GetScheduleFolder("MAIN").OpenSchedule(Day))
                {
                    Assert.Equal(Day, s.Date);
                    Assert.False(s.ReadOnly);
                    Assert.EndsWith("2025-06-02.xml", s.Path);
                    Assert.Equal(new[] { "Morning news@21600", "Music hour@21900", "Ads@25200" }, Names(s));
                    // Only the first block is edited; the break ends the loop after it.
                    foreach (IScheduleBlock b in s.Blocks)
                    {
                        Assert.Equal("news/0600.wav", b.FileName);
                        b.Name = "Early news";
                        b.Time = 21000;
                        break;
                    }
                    string xml = s.GetAsXML();
                    Assert.Contains("name=\"Early news\"", xml);
                    // SetByXML replaces the blocks from the text, so both the renamed first block
                    // and the renamed Ads block come through.
                    Assert.True(s.SetByXML(xml.Replace("name=\"Ads\"", "name=\"Spots\"")));
                    Assert.Equal(new[] { "Early news@21000", "Music hour@21900", "Spots@25200" }, Names(s));
                }
                // Reopening the same day shows the edits, so they outlive the first ISchedule.
                using (ISchedule s = ScheduleManager.GetScheduleFolder("main").OpenSchedule(Day))
                    Assert.Equal(new[] { "Early news@21000", "Music hour@21900", "Spots@25200" }, Names(s));
            });
        }

        [Fact]
        public void AReadOnlyScheduleRefusesXml()
        {
            Engine_.OnMain(() =>
            {
                using (ISchedule s = ScheduleManager.GetScheduleFolder("archive").OpenSchedule(Day))
                {
                    Assert.True(s.ReadOnly);
                    // The archive folder opens read-only: SetByXML returns false and the schedule
                    // stays empty.
                    Assert.False(s.SetByXML("<schedule><block name=\"x\" /></schedule>"));
                    Assert.Empty(Names(s));
                }
            });
        }

        [Fact]
        public void TextThatIsNoScheduleLeavesTheBlocks()
        {
            Engine_.OnMain(() =>
            {
                using (ISchedule s = ScheduleManager.GetScheduleFolder("main").OpenSchedule(Day.AddDays(1)))
                {
                    // After one good load, each bad text returns false and keeps the One block: a
                    // wrong root, a non-numeric time, and text that is not XML.
                    Assert.True(s.SetByXML("<schedule><block name=\"One\" time=\"5\" /></schedule>"));
                    Assert.False(s.SetByXML("<list />"));
                    Assert.False(s.SetByXML("<schedule><block time=\"soon\" /></schedule>"));
                    Assert.False(s.SetByXML("not xml"));
                    Assert.Equal(new[] { "One@5" }, Names(s));
                }
            });
        }

        [Fact]
        public void SchedulesOpenAndCloseOnTheMainThreadOnly()
        {
            IScheduleFolder folder = ScheduleManager.GetScheduleFolder("main");
            // Opening off the main thread throws; a schedule opened on the main thread cannot be
            // disposed from another thread, stays readable, and is closed on the main thread.
            Assert.Throws<FentetorException>(() => folder.OpenSchedule(Day));
            ISchedule s = null;
            Engine_.OnMain(() => s = folder.OpenSchedule(Day));
            Exception off_main = null;
            Thread t = new Thread(() => { try { s.Dispose(); } catch (Exception e) { off_main = e; } });
            t.Start();
            t.Join();
            Assert.IsType<FentetorException>(off_main);
            Assert.NotEmpty(Names(s));
            Engine_.OnMain(() => s.Dispose());
        }

        [Fact]
        public void AnUnknownFolderOpensNothing()
        {
            Assert.Null(ScheduleManager.GetScheduleFolder("studio9"));
            Assert.Null(ScheduleManager.GetScheduleFolder(""));
            IScheduleFolder folder = ScheduleManager.GetScheduleFolder("main");
            // With its path set to studio9, OpenSchedule returns null rather than a schedule.
            folder.Path = "studio9";
            Engine_.OnMain(() => Assert.Null(folder.OpenSchedule(Day)));
        }
    }
}
