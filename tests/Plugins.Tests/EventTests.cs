/*
 * Exercises the event engine through Peer connections and scripted hosts. Subscriptions filter by
 * event type, receiver, sender and host. Event trees are built from values and nested nodes,
 * cloned, walked in order, and answered with a reply that returns to the asker. DisableLog rules
 * silence the log, and disconnected or unsubscribed peers receive nothing. Each test disconnects
 * its peers at the end.
 */
using System.Collections.Generic;
using Solrovan;
using Solrovan.Events;
using SolrovanEngine;
using Xunit;

namespace Plugins.Tests
{
    [Collection("plugins")]
    public class EventTests
    {
        readonly PluginsFixture Engine;
        public EventTests(PluginsFixture engine) { Engine = engine; }

        [Fact]
        public void SubscriptionsMatchTypeReceiverSenderAndHost()
        {
            Peer any = new Peer("any"), to_rcv = new Peer("to_rcv"), from_h1 = new Peer("from_h1"), on_h1 = new Peer("on_h1");
            // Subscribe takes type, receiver, sender and host, and the cases show that null and ""
            // both match any value.
            any.Connection.Subscribe("T");
            to_rcv.Connection.Subscribe("T", "rcv", null);
            from_h1.Connection.Subscribe("T", null, "/h1.m");
            // Host h1 is matched from the sender /h1.m, so the events from /h2.m and from m are
            // not delivered here.
            on_h1.Connection.Subscribe("T", "", "", "h1");
            using (Hosts hosts = new Hosts())
                hosts.Run("fire T /h1.m rcv", "fire T /h2.m rcv", "fire T m other", "fire U /h1.m rcv");

            // Each Got entry reads as type, sender, receiver and a thread name. Event U matches no
            // subscription.
            Assert.Equal(new[] { "T /h1.m rcv anyThread", "T /h2.m rcv anyThread", "T m other anyThread" }, any.Got);
            Assert.Equal(new[] { "T /h1.m rcv to_rcvThread", "T /h2.m rcv to_rcvThread" }, to_rcv.Got);
            Assert.Equal(new[] { "T /h1.m rcv from_h1Thread" }, from_h1.Got);
            Assert.Equal(new[] { "T /h1.m rcv on_h1Thread" }, on_h1.Got);
            foreach (Peer p in new[] { any, to_rcv, from_h1, on_h1 })
                p.Connection.Disconnect();
        }

        [Fact]
        public void TreesArriveIntactAndRepliesGoBack()
        {
            Peer asker = new Peer("asker"), answerer = new Peer("answerer");
            asker.Connection.Subscribe("ANSWER", "asker", null);
            answerer.Connection.Subscribe("ASK");
            IEvent got = null;
            // The reply sets no receiver, yet asker gets it addressed to asker, so a reply is
            // expected to go back to the sender of the asked event. The clone keeps the asked
            // event for the checks below.
            answerer.Reply = evt =>
            {
                got = (IEvent)evt.Clone();
                IEvent reply = EventManager.CreateFentetorEvent();
                reply.Type = "ANSWER";
                reply.Sender = "answerer";
                reply.SetValue("n", 1.5);
                return reply;
            };

            IEvent ask = EventManager.CreateFentetorEvent();
            ask.Type = "ASK";
            ask.Sender = "asker";
            ask.SetValue("text", "просто текст");
            // Setting the same name twice keeps a single value, the last one.
            ask.SetValue("text", "replaced");
            ask.CreateNode("out").SetValue("Name", "a");
            IValueContainer second = ask.CreateNode("out");
            second.SetValue("Name", "b");
            second.CreateNode("deep").SetValue("x", "");
            EventManager.FireEvent(ask);
            EventServer.WaitIdle(5000);

            Assert.Equal(new[] { "ANSWER answerer asker askerThread" }, asker.Got);
            Assert.Equal("ASK", got.Type);
            Assert.Equal("replaced", got.GetValue("text"));
            Assert.Null(got.GetValue("missing"));
            Assert.Null(got.FindNode("missing"));
            List<string> names = new List<string>();
            IValueContainer last = null;
            // Enumeration yields the value entry and both nodes in insertion order; the text entry
            // has no Name.
            foreach (IValueContainer c in got)
                names.Add((last = c).ContainerName + "=" + c.GetValue("Name"));
            Assert.Equal(new[] { "text=", "out=a", "out=b" }, names);
            Assert.Equal("a", got.FindNode("out").GetValue("Name"));
            // FindNode returns the first of the same-named nodes, and a slash path reaches into
            // nested nodes: deep/x on the second out.
            Assert.Equal("", last.GetValue("deep/x"));
            asker.Connection.Disconnect();
            answerer.Connection.Disconnect();
        }

        [Fact]
        public void DisabledLogsStayQuietAndLeftPeersGetNothing()
        {
            Peer left = new Peer("left"), unsubscribed = new Peer("unsubscribed");
            left.Connection.Subscribe("LOUD");
            unsubscribed.Connection.Subscribe("LOUD");
            // A type alone silences every HALF-free QUIET event. With receiver r1 and an empty
            // sender, only HALF events to r1 leave the log, as the asserts show.
            EventManager.DisableLog("QUIET");
            EventManager.DisableLog("HALF", "r1", "");
            // A disconnected peer reports Connected false, and an unsubscribed one stays
            // connected; neither is expected to receive LOUD.
            left.Connection.Disconnect();
            unsubscribed.Connection.UnSubscribe();
            using (Hosts hosts = new Hosts())
                hosts.Run("fire QUIET - r1", "fire HALF - r1", "fire HALF - r2", "fire LOUD - r1");

            string log = Engine.Log();
            Assert.DoesNotContain("Event QUIET", log);
            Assert.DoesNotContain("Event HALF from '' to 'r1'", log);
            Assert.Contains("Event HALF from '' to 'r2'", log);
            Assert.Contains("Event LOUD from '' to 'r1'", log);
            Assert.False(left.Connection.Connected);
            Assert.Empty(left.Got);
            Assert.True(unsubscribed.Connection.Connected);
            Assert.Empty(unsubscribed.Got);
            unsubscribed.Connection.Disconnect();
        }
    }
}
