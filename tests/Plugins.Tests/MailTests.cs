/*
 * Tests the EMailSender plugin against two local SMTP servers, run as python3 aiosmtpd processes
 * and shared by the class's tests as a fixture. Delivery is checked by reading the servers'
 * maildir files, and refusals are checked in the engine log. The plugin takes its server from
 * config lines or from smtp_setup events. A send_mail event carries to, subject, body and from,
 * and to may list several addresses separated by semicolons.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Solrovan.Plugins;
using Xunit;

namespace Plugins.Tests
{
    /// <summary>
    /// Two SMTP servers on 127.0.0.1 (Debian's python3-aiosmtpd), each keeping its mails in a
    /// maildir and refusing recipients at nobody.example (refusing_mailbox.py).
    /// </summary>
    public class SmtpServers : IDisposable
    {
        /// <summary>
        /// Ports and Boxes are indexed by server, 0 or 1, as Recipients expects.
        /// </summary>
        public readonly int[] Ports = new int[2];
        public readonly string[] Boxes = new string[2];
        readonly Process[] Servers = new Process[2];

        public SmtpServers()
        {
            for (int i = 0; i < 2; i++)
            {
                // Binding port 0 lets the system pick a free port, and the listener is stopped at
                // once so that the server can take the port.
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                Ports[i] = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                Boxes[i] = Path.Combine(Path.GetTempPath(), "mbox-" + Guid.NewGuid().ToString("N"));
                ProcessStartInfo start = new ProcessStartInfo("/usr/bin/python3",
                    "-m aiosmtpd -n -l 127.0.0.1:" + Ports[i] + " -c refusing_mailbox.RefusingMailbox " + Boxes[i]) { UseShellExecute = false };
                start.EnvironmentVariables["PYTHONPATH"] = AppDomain.CurrentDomain.BaseDirectory;
                Servers[i] = Process.Start(start);
            }
            // Tries each port every 100 ms until a connection succeeds, and fails after 100 tries.
            foreach (int port in Ports)
                for (int tries = 0; ; tries++)
                    try { new TcpClient("127.0.0.1", port).Close(); break; }
                    catch (SocketException) { Assert.True(tries < 100, "no SMTP server on " + port); Thread.Sleep(100); }
        }

        /// <summary>
        /// The recipients of the mails with that subject, once there are count of them (or after
        /// 10 s).
        /// </summary>
        public string[] Recipients(int server, string subject, int count)
        {
            string[] found = new string[0];
            // Rereads the maildir's new folder every 100 ms, up to 100 times. For each mail with
            // the subject, the X-RcptTo header minus its 10-character prefix "X-RcptTo: " gives
            // the recipient. Results are sorted, so the tests can compare fixed arrays.
            for (int i = 0; i < 100 && found.Length < count; i++, Thread.Sleep(100))
                if (Directory.Exists(Path.Combine(Boxes[server], "new")))
                    found = Directory.GetFiles(Path.Combine(Boxes[server], "new")).Select(File.ReadAllLines)
                        .Where(mail => mail.Contains("Subject: " + subject))
                        .Select(mail => mail.First(l => l.StartsWith("X-RcptTo: ")).Substring(10)).OrderBy(r => r).ToArray();
            return found;
        }

        public void Dispose()
        {
            foreach (Process p in Servers)
                p.Kill();
        }
    }

    [Collection("plugins")]
    public class MailTests : IClassFixture<SmtpServers>
    {
        readonly PluginsFixture Engine;
        readonly SmtpServers Smtp;
        public MailTests(PluginsFixture engine, SmtpServers smtp) { Engine = engine; Smtp = smtp; }

        [Fact]
        public void MailsReachTheServerThatSetupNames()
        {
            // The config lines point the plugin at server 0. The refused mail goes to
            // nobody.example, and the two addresses in one to value are both expected to arrive.
            IBasePlugin mail = Engine.Create("ManagedPlugins.Mail.EMailSender", "mail", "smtp_server 127.0.0.1", "smtp_port " + Smtp.Ports[0]);
            using (Hosts hosts = new Hosts())
            {
                hosts.Run("fire send_mail - - to=x@nobody.example subject=Refused",
                    "fire send_mail - - to=\"ops@example.com; dj@example.com\" subject=Two body=\"Hello there\"");
                Assert.Equal(new[] { "dj@example.com", "ops@example.com" }, Smtp.Recipients(0, "Two", 2));
                // The pause gives the refused mail time to be logged, and exactly one log line
                // must carry the refusal.
                Thread.Sleep(500);
                Assert.Single(Engine.Log().Split('\n'), l => l.Contains("Mail send error:Refused"));
                // A smtp_setup event switches the running plugin to server 1, and the next mail is
                // expected there.
                hosts.Run("fire smtp_setup - - smtp_server=127.0.0.1 smtp_port=" + Smtp.Ports[1],
                    "fire send_mail - - to=news@example.com subject=Switched from=desk@example.com");
                Assert.Equal(new[] { "news@example.com" }, Smtp.Recipients(1, "Switched", 1));
            }
            PluginManager.ShutdownPlugin(mail);
        }

        /// <summary>
        /// Ends with a server set again after an empty one: that client must still complete its
        /// sends, or the second mail stays queued.
        /// </summary>
        [Fact]
        public void MailsWithoutServerOrRecipientAreRefused()
        {
            // Without config lines the plugin starts with no server.
            IBasePlugin mail = Engine.Create("ManagedPlugins.Mail.EMailSender", "mail_late");
            // Each send meets the setup in force at that point. No server, an empty to, an empty
            // server and port 0 are all rejected with log text. The final setup must deliver Back
            // to both recipients.
            using (Hosts hosts = new Hosts())
                hosts.Run("fire send_mail - - to=a@example.com subject=NoServer",
                    "fire smtp_setup - - smtp_server=127.0.0.1 smtp_port=" + Smtp.Ports[0],
                    "fire send_mail - - to=\"\" subject=NoRecipient",
                    "fire smtp_setup - - smtp_server=\"\"",
                    "fire send_mail - - to=a@example.com subject=NoServerAgain",
                    "fire smtp_setup - - smtp_server=127.0.0.1 smtp_port=0",
                    "fire send_mail - - to=a@example.com subject=NoPort",
                    "fire smtp_setup - - smtp_server=127.0.0.1 smtp_port=" + Smtp.Ports[0],
                    "fire send_mail - - to=\"a@example.com;b@example.com\" subject=Back");
            // Waits until both Back mails are in server 0's maildir, or about 10 s.
            Assert.Equal(new[] { "a@example.com", "b@example.com" }, Smtp.Recipients(0, "Back", 2));
            PluginManager.ShutdownPlugin(mail);
            string log = Engine.Log();
            Assert.Contains("Server not valid. Message rejected:NoServer", log);
            Assert.Contains("Empty TO field. Mail rejected.", log);
            Assert.Contains("Server not valid. Message rejected:NoServerAgain", log);
            Assert.Contains("Server not valid. Message rejected:NoPort", log);
            Assert.Empty(Smtp.Recipients(0, "NoServer", 0).Concat(Smtp.Recipients(0, "NoRecipient", 0)));
        }
    }
}
