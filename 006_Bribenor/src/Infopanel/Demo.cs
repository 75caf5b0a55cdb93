/*
 * A panel demo plugin that waits for the host named by Dst to connect and then runs a background
 * loop that drives two widgets there. SetSite stores the site and subscribes to HOST_CONNECTED.
 * OnEvent passes that event to OnOtherHostConnected, which starts the loop thread. The loop fires
 * a FLASH_METHOD event about every 100 ms that redraws an indicator. Every 30 passes it also fires
 * a FLASH_PROPERTY event that toggles two text fields between two looks. Shutdown sets the shared
 * Stop flag and waits for the thread, so SetSite must have run before any event or shutdown.
 */
using System;
using Solrovan;
using Solrovan.Plugins;
using Solrovan.Events;
using Solrovan.Sys;
using System.Globalization;
using System.Threading;

namespace Infopanel
{
    public class Demo : IBasePlugin, IConfigMember, IEventEndPoint
    {
        IPluginSite PluginSite;

        const string Dst = "PanelDemo";
        Thread SendLoop;
        
        public Demo()
        {
        }

        public void SetSite(Solrovan.Plugins.IPluginSite site)
        {
            this.PluginSite = site;
            DebugLog.DoDbgLog("MAIN", "Plugins", PluginSite.UniqueId, EVT_LOG_TYPE.INFORM);

            // The connection is kept so Shutdown can disconnect it; HOST_CONNECTED is the only
            // subscribed type and the only case OnEvent handles.
            EventSubscription = EventManager.Connect(this, "test_thread");
            EventSubscription.Subscribe("HOST_CONNECTED", null, null);

            // These are the two event types the send loop fires, one of them about ten times a
            // second.
            EventManager.DisableLog("FLASH_METHOD", "", "");
            EventManager.DisableLog("FLASH_PROPERTY", "", "");
        }

        public bool ProcessConfig(string[] strings)
        {
            return true;
        }

        public void ConfigFinished()
        {
        }

        #region SEND FUNCTIONS

        /// <summary>
        /// Adds a child node named by id to the event and sets one property on it.
        /// </summary>
        void SetFlashProp(IEvent evt, string id, string prop, string val)
        {
            IValueContainer flashWH = evt.CreateNode(id, string.Empty);
            flashWH.SetValue(prop, val);
        }

        /// <summary>
        /// Builds event → node id → node func and stores the arguments as a0, a1, … in invariant
        /// culture, so -39.5 is sent as "-39.5" even under a culture that writes "-39,5".
        /// </summary>
        void CallFlashFunc(IEvent evt, string id, string func, params object[] args)
        {
            IValueContainer content = evt.CreateNode(id, string.Empty);
            content = content.CreateNode(func, string.Empty);
            if (args != null)
            {
                for (int i = 0; i < args.Length; ++i)
                    content.SetValue("a"+i, Convert.ToString(args[i], CultureInfo.InvariantCulture));
            }
        }
        #endregion

#region    EVENT
        EventServerConnection EventSubscription;

        /// <summary>
        /// Every offered event is accepted.
        /// </summary>
        public bool OnAcceptEvent(IEvent evt)
        {
            return true;
        }

        public string EventEndPointName
        {
            get { return PluginSite.UniqueId; }
        }

        /// <summary>
        /// Null is returned for every event type.
        /// </summary>
        public IEvent OnEvent(IEvent evt) 
        {
            switch (evt.Type)
            {
                case "HOST_CONNECTED":
                    this.OnOtherHostConnected(evt);
                    break;
            }
            return null;
        }
        #endregion

        /// <summary>
        /// Written by Shutdown and read by the loop once per pass; the loop ends at its next check
        /// after it turns true.
        /// </summary>
        bool Stop = false;
        /// <summary>
        /// Sends indicator and text updates to the panel until stopped
        /// </summary>
        void OtherThread()
        {
            // cur_val is the indicator value, moved by dstep each pass; ticks and send_id pace and
            // toggle the text updates.
            double cur_val = -40;
            double dstep = 0.5;
            int ticks = -1;
            int send_id = 0;


            while (!Stop)
            {
                //Targets
                {
                    IEvent flashWH = EventManager.CreateFentetorEvent();
                    flashWH.Receiver = "/" + Dst + ".Main";
                    flashWH.Sender = PluginSite.UniqueId;
                    flashWH.Type = "FLASH_METHOD";

                    cur_val += dstep;
                    // The value bounces inside [-60, 0]: it rises from -40 by 0.5 to 0, flips,
                    // falls to -60 and flips again.
                    if((cur_val>=0)||(cur_val<=-60))
                    {
                      dstep = -dstep;
                    }
                    
                    double angle = cur_val;
                    // For angle -20 this sends -20, -40, -14, -34; the first two always add up to
                    // -60 and the last two are each 6 higher.
                    CallFlashFunc(flashWH, "s03", "DrawIndicator", angle, -60-angle, angle+6, -60-angle+6);
                    
                    EventManager.FireEvent(flashWH);
                }

                // The sleep paces the loop at about ten indicator updates a second.
                Thread.Sleep(100);

                int cnt = 30;
                // ticks starts at -1, so the first pass gives 0 and sends a text update at once,
                // then every 30th pass, about every 3 seconds.
                if (++ticks%cnt==0)
                {
                    // The first toggle gives 1, so the first update sends the HTML variant; later
                    // ones alternate 0, 1, 0.
                    send_id = (++send_id)%2;
                    IEvent evt = EventManager.CreateFentetorEvent();
                    evt.Receiver = "/" + Dst + ".Main";
                    evt.Sender = PluginSite.UniqueId;
                    evt.Type = "FLASH_PROPERTY";

                    // send_id 0 sends the short string and 1 sends HTML with a left, a right and a
                    // centred paragraph.
                    SetFlashProp(evt, "Text1", "htmlText", send_id == 0 ? "просто текст" : "<p align='left'>Выравнен <b>влево</b></p><p align='right'>Выравнен <b>вправо</b></p><p align='center'>По <b>центру</b></p>");
                    SetFlashProp(evt, "Text2", "htmlText", send_id == 0 ? "просто текст" : "<p align='left'>Выравнен <b>влево</b></p><p align='right'>Выравнен <b>вправо</b></p><p align='center'>По <b>центру</b></p>");
                    // Text1 switches between the value "null" and a colour; Text2 switches between
                    // two colours.
                    SetFlashProp(evt, "Text1", "opaqueBackground", send_id == 0 ? "null" : "0x7F0000");
                    SetFlashProp(evt, "Text2", "opaqueBackground", send_id == 0 ? "0x00007f" : "0x007F00");

                    EventManager.FireEvent(evt);
                }
            }
        }

        public void Shutdown()
        {
            EventSubscription.Disconnect();
            Stop = true;
            // ended stays true when no thread was ever started, so PluginSite is cleared in that
            // case.
            bool ended = true;
            if (SendLoop != null)
            {
                // Waits at most 3 seconds; if the loop is still inside Sleep or FireEvent the
                // method goes on, and PluginSite stays for the loop's last pass.
                ended = SendLoop.Join(3000);
            }

            // The log still reads PluginSite, so it runs before the field is cleared.
            DebugLog.DoDbgLog("MAIN", "Plugins", "Shutdown:" + PluginSite.UniqueId, EVT_LOG_TYPE.INFORM);
            if (ended)
                PluginSite = null;
        }

        void OnOtherHostConnected(IEvent evt)
        {
            // A missing HOST_NAME becomes "", which never matches Dst.
            string str = Convert.ToString(evt.GetValue("HOST_NAME") ?? "");
            DebugLog.DoDbgLog("MAIN", "Plugins", "Connected:" + str, EVT_LOG_TYPE.INFORM);

            // A connection of the target host starts the thread unless it is still running from an
            // earlier connection.
            if (Dst == str && (SendLoop == null || !SendLoop.IsAlive))
            {
                SendLoop = new Thread(new ThreadStart(this.OtherThread));
                SendLoop.Start();
            }
        }
    }
}
