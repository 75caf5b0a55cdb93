/*
 * Exercises media elements, their markup labels and user accounts against the copied example data
 * shared through the "data" collection fixture. Each test opens element 12, works through
 * IMediaElem and its CurrentMarkup, and disposes it by casting to IDisposable. Attribute lists are
 * compared as flattened strings, and the WAV test writes its own file into the data folder before
 * pointing the element at it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Solrovan.Sys;
using SolrovanEngine;
using Xunit;
using L = Solrovan.Markup.LabelId;

namespace Solrovan.Data.Tests
{
    [Collection("data")]
    public class MediaTests
    {
        readonly DataFixture Engine_;

        public MediaTests(DataFixture fixture) { Engine_ = fixture; }

        static string[] Values(List<AttributeValue> values)
        {
            // Flattens each value to Name:DbId:JMPosition so lists compare as plain strings; a
            // null list stays null so an absent attribute differs from an empty one.
            return values == null ? null : values.ConvertAll(v => v.Name + ":" + v.DbId + ":" + v.JMPosition).ToArray();
        }

        [Fact]
        public void MetadataAndAttributeListsAreReadAndChanged()
        {
            IMediaElem e = EngineMedia.OpenElement(12);
            using ((IDisposable)e)
            {
                Assert.Equal(new object[] { "Test tone", MediaType.MT_MUSIC, 2, "TONE-440.2" }, new object[] { e.Name, e.Type, e.Version, e.FullMediaId });
                Assert.Equal(new[] { "Test signals:7:0" }, Values(e.Category));
                Assert.Null(e.Author);
                e.Name = "Tone A";
                e.Version = null;
                e.Author = new List<AttributeValue> { new AttributeValue("Ann") { DbId = 4, JMPosition = 1 }, new AttributeValue("Bob") };
                e.SetAttibuteValues(new Attribute(9u), new List<AttributeValue> { new AttributeValue("x") });
                e.Category = new List<AttributeValue>();
                // FullMediaId carries the version as a suffix: with version 2 it reads TONE-440.2,
                // and clearing the version gives TONE-440.
                Assert.Equal(new object[] { "Tone A", null, "TONE-440" }, new object[] { e.Name, e.Version, e.FullMediaId });
                // A value built from a name alone reads back with DbId 0 and JMPosition -1, hence
                // Bob:0:-1.
                Assert.Equal(new[] { "Ann:4:1", "Bob:0:-1" }, Values(e.Author));
                Assert.Equal(new[] { "x:0:-1" }, Values(e.GetAttibuteValues(new Attribute(9u))));
                Assert.Equal(new[] { "Signal generator:21:0" }, Values(e.Artist));
                // Assigning an empty list reads back as null, not as an empty list.
                Assert.Null(e.Category);
            }
        }

        [Fact]
        public void ACloneIsItsOwnAndXmlReadsBack()
        {
            IMediaElem e = EngineMedia.OpenElement(12);
            // The clone is taken before the using block so both get disposed; changing it must not
            // reach the original, as the Artist check shows.
            IMediaElem c = (IMediaElem)e.Clone();
            using ((IDisposable)e)
            using ((IDisposable)c)
            {
                c.Name = "Copy";
                c.Artist = null;
                c.Gain = -3.5f;
                Assert.Equal(new[] { "Signal generator:21:0" }, Values(e.Artist));
                string xml = c.ToXmlStr();
                e.FromXmlStr(xml);
                Assert.Equal(xml, e.ToXmlStr());
                Assert.Equal(new object[] { "Copy", -3.5f, null }, new object[] { e.Name, e.Gain, e.Artist });
                // A wrong root element and a non-numeric version both throw, and the name read
                // before stays in place.
                Assert.Throws<FentetorException>(() => e.FromXmlStr("<elements />"));
                Assert.Throws<FentetorException>(() => e.FromXmlStr("<element version=\"new\" />"));
                Assert.Equal("Copy", e.Name);
            }
        }

        static void WriteWav(string file, int rate, short channels, short bits, int frames)
        {
            // Bytes of sample data, e.g. 441 frames * 2 channels * 16 / 8 = 1764 for the stereo
            // file.
            int data = frames * channels * bits / 8;
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                // Canonical 44-byte PCM header: RIFF size is 36 plus data size, a 16-byte fmt
                // chunk with format 1, byte rate 22050 * 2 * 2 = 88200, block align 4; samples are
                // all zero.
                w.Write("RIFF".ToCharArray()); w.Write(36 + data); w.Write("WAVEfmt ".ToCharArray()); w.Write(16);
                w.Write((short)1); w.Write(channels); w.Write(rate); w.Write(rate * channels * bits / 8);
                w.Write((short)(channels * bits / 8)); w.Write(bits);
                w.Write("data".ToCharArray()); w.Write(data); w.Write(new byte[data]);
            }
        }

        [Fact]
        public void LoadFileInfoReadsTheWavFormat()
        {
            WriteWav(Path.Combine(Engine_.Data, "media", "stereo.wav"), 22050, 2, 16, 441);
            IMediaElem e = EngineMedia.OpenElement(12);
            using ((IDisposable)e)
            {
                Assert.Equal(0u, e.SamplingFrequency);
                Assert.True(e.LoadFileInfo());
                // Before a file name is set, the element's own file gives 8000 Hz and 4000 samples
                // to both the element and its markup.
                Assert.Equal(new uint[] { 8000, 8000, 4000 }, new uint[] { e.SamplingFrequency, e.CurrentMarkup.SamplingFrequency, e.CurrentMarkup.SmplTotalSize });
                e.FileName = "media/stereo.wav";
                Assert.True(e.LoadFileInfo());
                // SmplTotalSize counts frames, not bytes: 441 frames against 1764 data bytes.
                Assert.Equal(new uint[] { 22050, 441 }, new uint[] { e.SamplingFrequency, e.CurrentMarkup.SmplTotalSize });
                e.FileName = "users.xml";
                // A non-WAV file and a missing file both return false and keep the last format
                // read, 22050 Hz.
                Assert.False(e.LoadFileInfo());
                e.FileName = "media/none.wav";
                Assert.False(e.LoadFileInfo());
                Assert.Equal(22050u, e.SamplingFrequency);
            }
        }

        [Fact]
        public void LabelsAreSetAndReadAndTimesFollowThem()
        {
            IMediaElem e = EngineMedia.OpenElement(12);
            using ((IDisposable)e)
            using (Markup m = e.CurrentMarkup)
            {
                // The asserted times fit milliseconds at 8000 Hz: roll out minus roll in is 3200
                // samples, 400 ms; roll out at 2000 leaves 1600 samples, 200 ms.
                Assert.Equal(new object[] { 400, 3600, 400u, 400u }, new object[] { m.GetMark(L.ID_ROLL_IN), m.GetMark(L.ID_ROLL_OUT), m.Playtime, m.Runtime });
                m.SetMark(L.ID_ROLL_OUT, 2000);
                Assert.Equal(new[] { 200u, 200u }, new[] { m.Playtime, m.Runtime });
                m.SetMark(L.ID_START_THIS, 800);
                m.SetMark(L.ID_START_NEXT, 1600);
                // Start marks narrow only the runtime: 1600 - 800 = 800 samples, 100 ms.
                Assert.Equal(new[] { 200u, 100u }, new[] { m.Playtime, m.Runtime });
            }
        }

        [Fact]
        public void IntrosFollowEachOtherAndLabelsStayInTheSound()
        {
            IMediaElem e = EngineMedia.OpenElement(12);
            using ((IDisposable)e)
            using (Markup m = e.CurrentMarkup)
            {
                m.SetMark(L.ID_INTRO_2, 1200);
                m.SetMark(L.ID_INTRO_1, 1000);
                // Setting intro 1 after intro 2 moves intro 2 from 1200 to 1400; intro 3, never
                // set, stays SR_NIL.
                Assert.Equal(new[] { 1000, 1400, EngineMedia.SR_NIL }, new[] { m.GetMark(L.ID_INTRO_1), m.GetMark(L.ID_INTRO_2), m.GetMark(L.ID_INTRO_3) });
                m.SetMark(L.ID_FADE_OUT, 99999);
                // A label past the end is clamped to the sound's 4000 samples, and SR_NIL clears
                // it.
                Assert.Equal(4000, m.GetMark(L.ID_FADE_OUT));
                m.SetMark(L.ID_FADE_OUT, EngineMedia.SR_NIL);
                Assert.Equal(EngineMedia.SR_NIL, m.GetMark(L.ID_FADE_OUT));
            }
        }

        [Fact]
        public void AMarkupCloneIsItsOwnAndCanBeGivenToTheElement()
        {
            IMediaElem e = EngineMedia.OpenElement(12);
            using ((IDisposable)e)
            using (Markup c = (Markup)e.CurrentMarkup.Clone())
            {
                c.SetMark(L.ID_ROLL_IN, 0);
                // Editing the clone leaves the element at 400 until the clone is assigned back.
                Assert.Equal(400, e.CurrentMarkup.GetMark(L.ID_ROLL_IN));
                e.CurrentMarkup = c;
                Assert.Equal(0, e.CurrentMarkup.GetMark(L.ID_ROLL_IN));
            }
        }

        [Fact]
        public void AUsersAccountIsRead()
        {
            Administration.IUser anna = EngineUsers.GetUser("ANNA");
            // The login matches regardless of case; an unknown login gives null, while a disabled
            // account is still returned.
            Assert.Equal(new object[] { "anna", "Anna Petrova", "Morning editor", 1, false }, new object[] { anna.Login, anna.FullName, anna.Description, anna.DbId, anna.Disabled });
            Assert.True(EngineUsers.GetUser("guest").Disabled);
            Assert.Null(EngineUsers.GetUser("nobody"));
        }
    }
}
