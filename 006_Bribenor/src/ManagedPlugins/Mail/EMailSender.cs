using System;
using System.Collections.Generic;
using Solrovan;
using Solrovan.Events;
using System.Net.Mail;
using System.ComponentModel;
using Solrovan.Sys;
using PluginHelpers;

namespace ManagedPlugins.Mail
{
    /// <summary>
    /// Sends queued mail one message at a time through a single SmtpClient; the ToSend list is both
    /// the queue and the lock for State, the settings and the client.
    /// </summary>
    class MailSender
    {
        /// <summary>
        /// SMTP settings as a value type, so each assignment copies all three fields.
        /// </summary>
        public struct ParamsStruct
        {
            public string Host;
            public ushort Port;
            public bool EnableSSL;

            public ParamsStruct(string host, ushort port, bool enable_ssl)
            {
                Host = host;
                Port = port;
                EnableSSL = enable_ssl;
            }
            /// <summary>
            /// Both a host and a nonzero port are needed; DefParams has port 25 but no host, so the
            /// defaults alone fail this check.
            /// </summary>
            public bool ValidToUse
            {
                get { return !string.IsNullOrEmpty(Host)&&(Port!=0); }
            }

            /// <summary>
            /// Writes the same keys LoadFrom reads, so an event made here can be read back by
            /// OnMailSetup.
            /// </summary>
            public IEvent CreateEvent()
            {   
                IEvent evt = EventManager.CreateFentetorEvent();
                evt.Type = "smtp_setup";
                this.SaveTo(evt);
                return evt;
            }

            public void SaveTo(IValueContainer dst)
            {
                dst.SetValue("smtp_server", Host);
                dst.SetValue("smtp_port", (int)Port);
                dst.SetValue("enable_ssl", EnableSSL ? 1 : 0);
            }
            public void LoadFrom(IValueContainer src)
            {
                // Resetting first means absent keys take defaults rather than earlier values: a
                // source with only smtp_server="mx" yields port 25 and SSL off.
                this=DefParams;
                Host=((src.GetValue("smtp_server") ?? Host)).ToString();
                Port= Convert.ToUInt16(src.GetValue("smtp_port")??Port);
                // Any nonzero enable_ssl means true; a port or flag outside 0–65535 makes
                // Convert.ToUInt16 throw.
                EnableSSL=!(Convert.ToUInt16(src.GetValue("enable_ssl")??EnableSSL)==0);
            }
        }

        public readonly static ParamsStruct DefParams;

        static MailSender()
        {
            ParamsStruct def = new ParamsStruct();
            def.Host = "";
            def.Port = 25;
            def.EnableSSL = false;
            DefParams = def;
        }
        
        /// <summary>
        /// _Params holds the settings in force; ParamsToSet holds the next ones until
        /// OnEnterCacelled copies them over.
        /// </summary>
        ParamsStruct _Params=DefParams;
        ParamsStruct ParamsToSet;
        public ParamsStruct Params
        {
            get {return _Params;}
            // The switch happens at once when idle, or from OnMailSent after the running send is
            // cancelled. While a cancel is already pending, only ParamsToSet changes, and the
            // pending switch picks up the latest value.
            set {
                lock (ToSend)
                {
                    ParamsToSet = value;
                    CancelAsync();
                }
            }
        }


        SmtpClient SmtpTarget = new SmtpClient();
        /// <summary>
        /// The head of the list is the message in flight; it leaves the list only in OnMailSent.
        /// </summary>
        List<MailMessage> ToSend = new List<MailMessage>();

        /// <summary>
        /// CANCELLED lasts only inside OnEnterCacelled, which sets IDLE before returning.
        /// </summary>
        enum STATE{
            IDLE,
            SENDING,
            CANCELLING,
            CANCELLED,
        }
        STATE State;

        public MailSender()
        {
            SmtpTarget.SendCompleted += new SendCompletedEventHandler(OnMailSent);
        }

        void OnMailSent(object sender, AsyncCompletedEventArgs e)
        {
            // UserState is the instance passed to SendAsync in AsyncSend.
            MailSender srcInst = e.UserState as MailSender;
            if (null==srcInst)
            {
                FentetorException.AssertAndLog("Object is not MailSender type", null);
                return;
            }

            lock (ToSend)
            {
                if (e.Cancelled)
                {
                    // A cancelled message stays at the head of the queue, so it is sent again with
                    // the new settings.
                    if (State != STATE.CANCELLING)
                        FentetorException.AssertAndLog("Wrong cancel process", null);

                    DebugLog.DoDbgLog("MAIN", "EMailSender",
                        "Message cancelled:" + ToSend[0].Subject, EVT_LOG_TYPE.INTERNAL);

                    this.State = STATE.CANCELLED;
                    this.OnEnterCacelled();
                }
                else if (e.Error != null)
                {
                    FentetorException.AssertAndLog("Mail send error:"+ToSend[0].Subject, e.Error);

                    // A message that fails is moved to the back of the queue and retried later, so
                    // one bad message does not hold up the rest. One whose recipient the server
                    // refused would fail again each time, so it is dropped.
                    MailMessage tmp=ToSend[0];
                    ToSend.RemoveAt(0);
                    if (!(e.Error is SmtpFailedRecipientException))
                        ToSend.Add(tmp);
                }
                else
                {
                    DebugLog.DoDbgLog("MAIN", "EMailSender",
                        "MessageSent:"+ToSend[0].Subject, EVT_LOG_TYPE.INTERNAL);
                        
                    ToSend.RemoveAt(0);
                }
                // Every outcome ends in IDLE, so the queued CheckQueue can start the next head
                // message.
                this.State = STATE.IDLE;
            }
            // Called outside the lock, and a moment later from the pool: Mono's client stays busy
            // until this handler has returned, and refuses a SendAsync started before.
            System.Threading.ThreadPool.QueueUserWorkItem(delegate { System.Threading.Thread.Sleep(100); CheckQueue(); });
        }

        /// <summary>
        /// Starts the head message only when idle and the queue is not empty. If SendAsync throws,
        /// the state stays IDLE and the message stays at the head until the next Send or
        /// completion.
        /// </summary>
        void CheckQueue()
        {
            lock (ToSend)
            {
                if (STATE.IDLE == this.State && ToSend.Count != 0)
                {
                    MailMessage msg = ToSend[0];
                    if(AsyncSend(msg))
                        this.State = STATE.SENDING;
                }
            }
        }

        /// <summary>
        /// Exceptions thrown by SendAsync itself are logged and reported as false; later failures
        /// arrive in OnMailSent.
        /// </summary>
        bool AsyncSend(MailMessage msg)
        {
            try
            {
                this.SmtpTarget.SendAsync(msg, this);
                return true;
            }
            catch (Exception exc)
            {
                FentetorException.AssertAndLog("Can't send e-mail.", exc);
            }
            return false;
        }

        /// <summary>
        /// IDLE applies the pending settings at once; SENDING asks the client to cancel and leaves
        /// the switch to OnMailSent; CANCELLING and CANCELLED need nothing more.
        /// </summary>
        private void CancelAsync()
        {
            lock (ToSend)
            {
                switch (this.State)
                {
                    case STATE.IDLE:
                        this.State = STATE.CANCELLED;
                        OnEnterCacelled();
                        break;

                    case STATE.SENDING:
                        this.SmtpTarget.SendAsyncCancel();
                        this.State = STATE.CANCELLING;
                        break;
                }
            }
        }

        /// <summary>
        /// Runs only under the lock with no send in flight, so the client can be reconfigured or
        /// replaced.
        /// </summary>
        private void OnEnterCacelled()
        {
            _Params = ParamsToSet;
            // Without a host or a port the client cannot send, so a fresh one without a host
            // takes its place.
            if (!this._Params.ValidToUse)
            {
                this.SmtpTarget = new SmtpClient();
                // The new client needs the completion handler too, or finished sends would never
                // leave SENDING.
                this.SmtpTarget.SendCompleted += new SendCompletedEventHandler(OnMailSent);
            }
            else
            {
                this.SmtpTarget.Host = this._Params.Host;
                this.SmtpTarget.Port = this._Params.Port;
                this.SmtpTarget.EnableSsl = this._Params.EnableSSL;
            }
            // Nothing here calls CheckQueue: after a change made while idle, queued messages start
            // with the next Send.
            State = STATE.IDLE;
        }

        public void Send(string to, string sbj, string body, string from)
        {
            // An empty sender falls back to a fixed no-reply address.
            if (string.IsNullOrEmpty(from))
                from = "noreplay@mailer.example";

            // The MailMessage constructor can throw on a malformed address before anything is
            // queued; OnSendMail catches that.
            MailMessage msg = new MailMessage(from, to, sbj, body);
            lock (ToSend)
            {
                // The test is Count > 500, so a queue of 500 still accepts one more, up to 501.
                if (ToSend.Count > 500)
                {
                    DebugLog.DoDbgLog("MAIN", "EMailSender",
            TextTranslator.RET(
                    "В очереди отправки более 500 писем. Письмо не бужет отправлено:",
                    "More than 500 messages are in queue. Message rejected:"
            ) + sbj, EVT_LOG_TYPE.WARNING);
                }
                else
                {
                    ToSend.Add(msg);
                }
            }
            // Called outside the lock because CheckQueue takes the lock itself.
            CheckQueue();
        }

        public bool Enabled
        {
            // Reads the client's own host and port, not _Params; the first client has no host, so
            // this is false until valid settings are applied.
            get { return (SmtpTarget.Port!=0) && !string.IsNullOrEmpty(SmtpTarget.Host); }
        }
    }

    public class EMailSender : TypicalPlugin
    {
        MailSender Sender = new MailSender();

        public EMailSender()
        {
            // Registers the three config keys that ConfigFinished reads.
            this.ConfigParams.Add("smtp_server", null);
            this.ConfigParams.Add("smtp_port", null);
            this.ConfigParams.Add("enable_ssl", null);
        }

        public override void SetSite(Solrovan.Plugins.IPluginSite site)
        {
            base.SetSite(site);
            EvtMngr.Subscribe("send_mail", null, null);
            EvtMngr.Subscribe("smtp_setup", null, null);
        }

        public override void ConfigFinished()
        {
            string host = this.ConfigParams["smtp_server"];
            // Without smtp_server in the config nothing is applied, and mail stays disabled until
            // an smtp_setup event arrives.
            if (string.IsNullOrEmpty(host))
                return;
            MailSender.ParamsStruct par = MailSender.DefParams;
            par.Host = host;

            string port = this.ConfigParams["smtp_port"];
            if (!string.IsNullOrEmpty(port))
                par.Port = ushort.Parse(port);

            string useSsl = this.ConfigParams["enable_ssl"];
            if (!string.IsNullOrEmpty(useSsl))
                par.EnableSSL = ushort.Parse(useSsl) != 0;

            this.MailSetup(par);
        }

        public override IEvent OnEvent(IEvent evt)
        {
            switch (evt.Type)
            {
                case "send_mail":
                    this.OnSendMail(evt);
                    break;
                case "smtp_setup":
                    this.OnMailSetup(evt);
                    break;
            }
            return null;
        }

        void OnMailSetup(IEvent evt)
        {   
            // Keys absent from the event take default values, not the current settings.
            MailSender.ParamsStruct newPrms= MailSender.DefParams;
            newPrms.LoadFrom(evt);
            MailSetup(newPrms);
        }

        void MailSetup(MailSender.ParamsStruct smtp_setup)
        {
            this.Sender.Params = smtp_setup;
        }

        void OnSendMail(IEvent evt)
        {
            string subj = ((evt.GetValue("subject") ?? "").ToString()).Trim();
            // Mail is refused, not queued, while the client has no usable host and port.
            if (!this.Sender.Enabled)
            {
                DebugLog.DoDbgLog("MAIN", "EMailSender",
            "Server not valid. Message rejected:" + subj, EVT_LOG_TYPE.INTERNAL);
                return;
            }

            string body = (evt.GetValue("body") ?? "").ToString().Trim();
            string to = (evt.GetValue("to") ?? "").ToString().Trim();
            string from = (evt.GetValue("from") ?? "").ToString().Trim();

            if (string.IsNullOrEmpty(to))
            {
                FentetorException.AssertAndLog("Empty TO field. Mail rejected.", null);
                return;
            }

            // "a@x; ;b@y" yields a@x and b@y once blank parts are skipped; each recipient gets its
            // own message, so a bad address does not stop the others.
            string[] tos = to.Split(new char[] { ';' });
            foreach (string s in tos)
            {
                string t=s.Trim();
                if (!string.IsNullOrEmpty(t))
                {
                    try
                    {
                        this.Sender.Send(t, subj, body, from);
                    }
                    catch (Exception exc)
                    {
                        FentetorException.AssertAndLog("Can't send mail", exc);
                    }
                }
            }
    }
    }
}
