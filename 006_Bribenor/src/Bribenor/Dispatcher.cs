/*
 * Turns commutator state and level-meter events into display updates for configured info panels.
 * Configuration lines arrive through ProcessConfig, and ConfigFinished then maps each channel id
 * to the panel slots that show it, pushes display properties to every panel, subscribes to
 * commutator and meter events from the commutator hosts, and requests commutator state. OnEvent
 * routes each incoming event type to its handler. Commutator notifications record whether each
 * commutator is active, and full snapshots rebuild the shared meter-to-channel map. Level events
 * for active commutators update peak state per meter and redraw every slot bound to that meter.
 */
using Solrovan;
using Solrovan.Events;
using Solrovan.Plugins;
using Solrovan.Sys;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Bribenor
{
    /// <summary>
    /// SetSite must run before ConfigFinished and before any event, because the subscription
    /// connection and PluginSite.UniqueId are used from then on.
    /// </summary>
    public class Dispatcher : IBasePlugin, IConfigMember, IEventEndPoint
    {
        /// <summary>
        /// One entry per meter id in Meters; MtrData keeps its peak state across snapshots for as
        /// long as at least one channel stays bound to the meter.
        /// </summary>
        class MeterInfo
        {
            public string MtrId;
            public MeterData MtrData = new MeterData();
            public Dictionary<string, ChannelInfo> Channels = new Dictionary<string, ChannelInfo>();
            public MeterInfo(string mtr_id) { MtrId = mtr_id; }
        }
        /// <summary>
        /// Active follows the latest notification from this commutator, and Channels and Indicators
        /// are refilled only by its full snapshots.
        /// </summary>
        class Commutator
        {
            public SolrovanModuleId Id;
            public bool Active;
            public HashSet<string> Indicators = new HashSet<string>();
            public HashSet<string> Channels = new HashSet<string>();
            public Commutator(SolrovanModuleId id) { Id = id; Active = false; }
        }
        /// <summary>
        /// One panel showing one channel, with every slot position that channel occupies on that
        /// panel.
        /// </summary>
        class InfopanelUsage
        {
            public Infopanel Panel;
            public List<int> Indexes = new List<int>();
        }
        /// <summary>
        /// Created in ConfigFinished for each distinct channel id on any panel; MtrId is set by the
        /// latest full snapshot that listed the channel.
        /// </summary>
        class ChannelInfo
        {
            public string ChId;
            public string MtrId;
            public List<InfopanelUsage> Panels = new List<InfopanelUsage>();
        }
        /// <summary>
        /// ChannelIds keeps slot order, duplicates included, so a slot's position is its index and
        /// also its "sNN" node name.
        /// </summary>
        class Infopanel
        {
            public string Host;
            public string[] ChannelIds;
            public Dictionary<string, List<int>> ChannelIdToIndicIndex = new Dictionary<string, List<int>>();

            /// <summary>
            /// For sids "a,b,a", ChannelIds is [a,b,a] and the map is a→[0,2], b→[1], so channel a
            /// drives slots s00 and s02.
            /// </summary>
            public Infopanel(string host, string sids)
            {
                Host = host;
                // String.Split does no trimming, so spaces around a comma stay part of the id and
                // must match the commutator's channel id exactly.
                ChannelIds = sids.Split(',');
                int indic_index = 0;
                foreach (String sid in ChannelIds)
                {
                    int idx = indic_index++;
                    List<int> lst;
                    if (!ChannelIdToIndicIndex.TryGetValue(sid, out lst))
                        ChannelIdToIndicIndex.Add(sid, lst = new List<int>());
                    lst.Add(idx);
                }
            }
        }
        class PanelIndex
        {
            public Infopanel Panel;
            public List<int> IndexInPanel;
            public PanelIndex(Infopanel p, List<int> index_in_panel)
            {
                Panel = p;
                IndexInPanel = index_in_panel;
            }
        }
        IPluginSite PluginSite;
        EventServerConnection EventSubscription;
        /// <summary>
        /// Holds the active indicator group id with a "." appended, or "" when there is none;
        /// OnLevelIndicator uses it as the meter-name prefix.
        /// </summary>
        string CurrentIndGroup = "";
        string CurrentIndGroupName = "";

        Dictionary<SolrovanModuleId, Commutator> Commutators = new Dictionary<SolrovanModuleId, Commutator>();
        /// <summary>
        /// Keyed by channel id; only channels placed on some panel appear here, and notifications
        /// about any other channel are dropped.
        /// </summary>
        Dictionary<string, ChannelInfo> Channels = new Dictionary<string, ChannelInfo>();
        List<Infopanel> InfoPanels = new List<Infopanel>();
        /// <summary>
        /// Shared by all commutators and keyed by meter id without the group prefix.
        /// </summary>
        Dictionary<string, MeterInfo> Meters = new Dictionary<string, MeterInfo>();

        float PeakHoldTimeSec = 3f; // 3sec
        float PeakFallTimeDbSec = 13.3f; // 40dB time for falling
        float FallMult = 0.2f; // by frame level drop coef
        /// <summary>
        /// Replaced in ConfigFinished before any meter is created, so the value set here is never
        /// passed to a meter.
        /// </summary>
        float LowestDbfs = 60; // -60dB
        int IndicatorRate = 10; // 10mSec
        // Flash properties
        Dictionary<string, object> FlashProp = new Dictionary<string, object>();

        /// <summary>
        /// Groups one FLASH_ACT event with its PROPERTY node and its METHOD/Main node, so each
        /// panel host gets one event per notification.
        /// </summary>
        class EvtHelper
        {
            public IEvent Event;
            public IValueContainer Prop;
            public IValueContainer Method;
            public EvtHelper(IEvent e, IValueContainer p, IValueContainer m) { Event = e; Prop = p; Method = m; }
        }

        /// <summary>
        /// The keys added here are the only indicator property names ProcessConfig accepts; a null
        /// value means the key was not configured, and SendFlashProp leaves it out.
        /// </summary>
        public Dispatcher()
        {
            FlashProp.Add("BarWidth", null);
            FlashProp.Add("BarSpace", null);
            FlashProp.Add("PeakHeight", null);
            FlashProp.Add("TopColor", null);
            FlashProp.Add("MidColor", null);
            FlashProp.Add("BotColor", null);
            FlashProp.Add("TopColorSize", null);
            FlashProp.Add("MidColorSize", null);
            FlashProp.Add("ColorTransition", null);
            FlashProp.Add("LinearScalePart", null);
            FlashProp.Add("WholeScale", null);
            FlashProp.Add("Labels", null);
            FlashProp.Add("LabelsZeroOffset", null);
            FlashProp.Add("LabelsFontSz", null);
            FlashProp.Add("LabelsColor", null);
            FlashProp.Add("LogScaleMode", null);
            FlashProp.Add("BottomMult", null);
            FlashProp.Add("OverloadLevel", null);
            FlashProp.Add("LevelAdjustment", null);
            foreach (KeyValuePair<string, object> itm in FlashProp)
                DebugLog.DoDbgLog("MAIN", "Plugins", "Available indicator property:" + itm.Key, EVT_LOG_TYPE.EVT_LOG_DEBUG);
        }

        /// <summary>
        /// Only HOST_CONNECTED and TPINFO_READY are subscribed here; the commutator and meter
        /// subscriptions wait for ConfigFinished, which knows the hosts.
        /// </summary>
        public void SetSite(IPluginSite site)
        {
            PluginSite = site;
            DebugLog.DoDbgLog("MAIN", "Plugins", PluginSite.UniqueId, EVT_LOG_TYPE.EVT_LOG_INFO);
            EventSubscription = EventManager.Connect(this, "BribenorThread");
            EventSubscription.Subscribe("HOST_CONNECTED");
            EventSubscription.Subscribe("TPINFO_READY");
            EventManager.DisableLog("FLASH_METHOD");
            EventManager.DisableLog("MTR");
        }

        /// <summary>
        /// Returns false for an unknown key or a wrong argument count. A key with no value is
        /// refused before the switch; the colour and text keys and FlashProp keys take strings[1].
        /// </summary>
        public bool ProcessConfig(string[] strings)
        {
            // Each call handles one configuration line with the key in strings[0]; extra elements
            // after strings[1] are ignored by the colour, text and indicator-property keys.
            if (strings.Length < 2)
                return false;
            switch (strings[0])
            {
                case "commutator":
                    if (strings.Length != 2)
                        return false;
                    Commutator com = new Commutator(new SolrovanModuleId(strings[1]));
                    // Dictionary.Add throws when a second commutator id compares equal to one
                    // already configured.
                    Commutators.Add(com.Id, com);
                    break;
                case "infopanel":
                    if (strings.Length != 3)
                        return false;
                    {
                        string sub_string = strings[2];
                        sub_string.Trim();
                        // Every infopanel line adds a new panel, so the same host listed twice
                        // gets two panels whose slot numbers overlap.
                        Infopanel ip = new Infopanel(strings[1], sub_string);
                        InfoPanels.Add(ip);
                        break;
                    }
                case "PeakHoldTimeSec":
                    if (strings.Length != 2)
                        return false;
                    // The number is parsed with the invariant culture, so "2.5" is accepted on any
                    // system locale, and text that is not a number throws instead of returning
                    // false.
                    PeakHoldTimeSec = float.Parse(strings[1], System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case "PeakFallTimeDbSec":
                    if (strings.Length != 2)
                        return false;
                    PeakFallTimeDbSec = float.Parse(strings[1], System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case "FallMult":
                    if (strings.Length != 2)
                        return false;
                    FallMult = float.Parse(strings[1], System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case "IndicatorRate":
                    if (strings.Length != 2)
                        return false;
                    IndicatorRate = Convert.ToInt32(strings[1]);
                    break;
                // These six keys set static members of IndicatorChInfo, so the values apply to
                // every Dispatcher instance.
                case "NormalBk":
                    IndicatorChInfo.NormalBk = strings[1];
                    break;
                case "ReserveBk":
                    IndicatorChInfo.ReserveBk = strings[1];
                    break;
                case "AbnormalBk":
                    IndicatorChInfo.AbnormalBk = strings[1];
                    break;
                case "NormalText":
                    IndicatorChInfo.NormalText = strings[1];
                    break;
                case "ReserveText":
                    IndicatorChInfo.ReserveText = strings[1];
                    break;
                case "AbnormalText":
                    IndicatorChInfo.AbnormalText = strings[1];
                    break;
                default:
                    // Any key created in the constructor stores its value as text; SendFlashProp
                    // sends it later, and ConfigFinished parses WholeScale and LevelAdjustment as
                    // floats.
                    if (FlashProp.ContainsKey(strings[0]))
                        FlashProp[strings[0]] = strings[1];
                    else
                        return false;
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Must run after every ProcessConfig line. With no panels it returns before building
        /// channels, subscribing or requesting state, so no commutator or meter events are ever
        /// received.
        /// </summary>
        public void ConfigFinished()
        {
            if (InfoPanels.Count == 0)
            {
                DebugLog.DoDbgLog("MAIN", "Infopanel", "No infopanels configured", EVT_LOG_TYPE.EVT_LOG_WARNING);
                return;
            }
            // Inverts each panel's channel-to-slots map into Channels. A channel shown on two
            // panels gets two InfopanelUsage entries that share the panel's index lists.
            foreach (Infopanel ip in InfoPanels)
            {
                foreach (KeyValuePair<string, List<int>> p in ip.ChannelIdToIndicIndex)
                {
                    ChannelInfo ch;
                    if (!Channels.TryGetValue(p.Key, out ch))
                        Channels.Add(p.Key, ch = new ChannelInfo() { ChId = p.Key });
                    ch.Panels.Add(new InfopanelUsage() { Panel = ip, Indexes = p.Value });
                }
            }
            // The meter floor starts at 60, is replaced by WholeScale if that is set, and then has
            // LevelAdjustment added; WholeScale "50" with LevelAdjustment "-6" gives 44.
            const float HeightInDb = 60;
            LowestDbfs = HeightInDb;
            if (FlashProp["WholeScale"] != null)
                LowestDbfs = float.Parse(FlashProp["WholeScale"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
            if (FlashProp["LevelAdjustment"] != null)
            {
                float LevelCorrectionDb = float.Parse(FlashProp["LevelAdjustment"].ToString(), System.Globalization.CultureInfo.InvariantCulture);
                LowestDbfs += LevelCorrectionDb;
            }
            // Panel properties are sent even with no commutators, so the panels are set up before
            // the missing configuration is reported.
            SendFlashProp();
            if (Commutators.Count == 0)
            {
                DebugLog.DoDbgLog("ERR_MSG", "Error", "BRIBENOR Dispatcher not configured.", EVT_LOG_TYPE.EVT_LOG_WARNING);
                return;
            }
            {
                // A set is used so that several commutators on one host give only one subscription
                // per event type.
                HashSet<string> hosts = new HashSet<string>();
                foreach (var itm in Commutators)
                    hosts.Add(itm.Key.Host);
                foreach (string h in hosts)
                {
                    EventSubscription.Subscribe("AXIA_COMM_NOTIFY", null, null, h);
                    EventSubscription.Subscribe("MTR", null, null, h);
                }
                // Without this request, panels would stay blank until a commutator sent a
                // notification on its own.
                RequestState();
            }
        }

        /// <summary>
        /// Logs through PluginSite before clearing it, so the UniqueId is still available for the
        /// message.
        /// </summary>
        public void Shutdown()
        {
            if (EventSubscription != null && EventSubscription.Connected)
                EventSubscription.Disconnect();
            EventSubscription = null;
            DebugLog.DoDbgLog("MAIN", "Plugins", "Shutdown:" + PluginSite.UniqueId, EVT_LOG_TYPE.EVT_LOG_INFO);
            PluginSite = null;
        }

        /// <summary>
        /// Reads PluginSite, so it is valid only between SetSite and Shutdown.
        /// </summary>
        public string EventEndPointName { get { return PluginSite.UniqueId; } }

        /// <summary>
        /// Every event is accepted here; OnEvent ignores types it does not handle.
        /// </summary>
        public bool OnAcceptEvent(IEvent evt) { return true; }

        /// <summary>
        /// Always returns null, so no reply event is produced.
        /// </summary>
        public IEvent OnEvent(IEvent evt)
        {
            switch (evt.Type)
            {
                case "HOST_CONNECTED":
                    OnOtherHostConneced(evt);
                    break;
                case "TPINFO_READY":
                    OnFlashConnected(evt);
                    break;
                case "AXIA_COMM_NOTIFY":
                    OnCommutatorNotify(evt);
                    break;
                case "MTR":
                    OnLevelIndicator(evt);
                    break;
            }
            return null;
        }

        /// <summary>
        /// Ignores senders that are not configured commutators. A missing or zero DIFFERENCE makes
        /// the event a full snapshot that rebuilds the meter map; otherwise only the listed
        /// channels are redrawn.
        /// </summary>
        void OnCommutatorNotify(IEvent evt)
        {
            SolrovanModuleId com_id = new SolrovanModuleId(evt.Sender);
            Commutator com = null;
            if (!Commutators.TryGetValue(com_id, out com))
                return;
            bool all = Convert.ToInt32(evt.GetValue("DIFFERENCE") ?? 0) == 0;
            // Turn off commutator indicators if the commutator or all is passive/inactive
            bool active = Convert.ToInt32(evt.GetValue("active") ?? 0) != 0;
            com.Active = active;
            // After an inactive notification, OnLevelIndicator drops this commutator's level
            // events, and this handler sends no panel updates.
            if (!active)
                return;
            List<IndicatorChInfo> infos = new List<IndicatorChInfo>();
            object group_val = evt.GetValue("act_ind_group_id");
            // Group id "2" becomes the prefix "2.", so a meter container named "2.5" is looked up
            // as meter "5".
            string cur_group = group_val == null ? "" : group_val.ToString() + ".";
            group_val = evt.GetValue("act_ind_group_name");
            string cur_group_name = group_val == null ? "" : group_val.ToString();

            // SendIndicatorMode sends nothing when the new name is empty, so the panels keep
            // showing the previous mode label.
            if (CurrentIndGroup != cur_group || CurrentIndGroupName != cur_group_name) // Change indicator mode
            {
                CurrentIndGroup = cur_group;
                CurrentIndGroupName = cur_group_name;
                SendIndicatorMode();
            }
            // Each child container describes one channel; it is kept only if it has an id and the
            // id is shown on some panel.
            foreach (IValueContainer v in evt)
            {
                IndicatorChInfo ici = new IndicatorChInfo(v);
                OutInfoStruct out_info = ici.State;
                ChannelInfo ch = null;
                Channels.TryGetValue(out_info.Id, out ch);
                if (!string.IsNullOrEmpty(out_info.Id) && ch != null)
                    infos.Add(ici);
            }
            // The bindings of all meters are cleared, not only this commutator's. The loop below
            // then rebinds channels from every commutator using their last known MtrId, so a
            // snapshot from one commutator does not drop the others' meters.
            if (all)
            {
                foreach (var itm in Meters.Values)
                    itm.Channels.Clear();
                com.Indicators.Clear();
                com.Channels.Clear();
                foreach (IndicatorChInfo ici in infos)
                {
                    OutInfoStruct out_info = ici.State;
                    ChannelInfo ch = null;
                    ch = Channels[out_info.Id];
                    ch.MtrId = out_info.Mtr;
                    if (!string.IsNullOrEmpty(out_info.Mtr) && !com.Indicators.Contains(out_info.Mtr))
                        com.Indicators.Add(out_info.Mtr);
                    if (!string.IsNullOrEmpty(out_info.Id) && !com.Channels.Contains(out_info.Id))
                        com.Channels.Add(out_info.Id);
                }

                // A channel listed by two commutators keeps the MtrId from whichever full snapshot
                // came last. A channel listed without a meter is bound to a meter keyed "".
                foreach (Commutator oc in Commutators.Values)
                {
                    foreach (string sid in oc.Channels)
                    {
                        ChannelInfo ch = Channels[sid];
                        MeterInfo mtr_info;
                        // ch.MtrId comes from the last full snapshot that listed the channel; a
                        // channel listed without a meter has "" (OutInfoStruct reads a missing
                        // mtr_id as ""), never null.
                        Meters.TryGetValue(ch.MtrId, out mtr_info);
                        if (mtr_info == null)
                        {
                            mtr_info = new MeterInfo(ch.MtrId);
                            // The hold time is scaled by 10,000,000, so the default 3 s is passed
                            // as 30,000,000.
                            mtr_info.MtrData.SetParams(FallMult, (long)(PeakHoldTimeSec * 10000 * 1000), PeakFallTimeDbSec, IndicatorRate, LowestDbfs);
                            Meters.Add(mtr_info.MtrId, mtr_info);
                        }
                        mtr_info.Channels[ch.ChId] = ch;
                    }
                }
                // Meters left with no channels are removed, which discards their peak state; a
                // meter bound again later starts from fresh parameters.
                List<string> empty_meters = new List<string>();
                foreach (MeterInfo mi in Meters.Values)
                {
                    if (mi.Channels.Count == 0)
                        empty_meters.Add(mi.MtrId);
                }
                foreach (string mtr_id in empty_meters)
                    Meters.Remove(mtr_id);
            }
            {
                // Send activity
                Dictionary<string, EvtHelper> evts = new Dictionary<string, EvtHelper>();
                // Runs for full and partial notifications alike and covers only the channels
                // listed in this event.
                foreach (IndicatorChInfo ici in infos)
                {
                    OutInfoStruct out_info = ici.State;
                    ChannelInfo ch = Channels[out_info.Id];
                    foreach (InfopanelUsage pui in ch.Panels)
                    {
                        EvtHelper ei = null;
                        evts.TryGetValue(pui.Panel.Host, out ei);
                        if (ei == null)
                        {
                            // The event is created on first use for a host, and every later slot
                            // for that host adds nodes to the same event.
                            IEvent hlp_e = EventManager.CreateFentetorEvent();
                            ei = new EvtHelper(hlp_e, hlp_e.CreateNode("PROPERTY"), hlp_e.CreateNode("METHOD").CreateNode("Main"));
                            evts.Add(pui.Panel.Host, ei);
                            ei.Event.Receiver = SolrovanModuleId.GetEventAddress(pui.Panel.Host, "Main");
                            ei.Event.Sender = PluginSite.UniqueId;
                            ei.Event.Type = "FLASH_ACT";
                        }
                        foreach (int idx in pui.Indexes)
                        {
                            // The format "00" gives at least two digits: index 3 gives "s03", 12
                            // gives "s12" and 100 gives "s100". This must match the node names
                            // SendFlashProp sends.
                            string si = "s" + idx.ToString("00");
                            IValueContainer g;
                            g = ei.Prop.CreateNode(si + "Name");
                            g.SetValue("text", string.IsNullOrEmpty(out_info.Name) ? " " : out_info.Name);
                            g.SetValue("opaqueBackground", ici.GetChannelBkColor());
                            g.SetValue("textColor", ici.GetChannelTextColor());
                            // Abnormal channels start flashing between the abnormal and normal
                            // backgrounds; other channels stop flashing with argument 1 and their
                            // current background colour.
                            g = ei.Method.CreateNode(ici.State.IsAbnormal ? "SetFlashOn" : "SetFlashOff");
                            g.SetValue("a1", si + "Name");
                            if (ici.State.IsAbnormal)
                            {
                                g.SetValue("a2", IndicatorChInfo.AbnormalBk);
                                g.SetValue("a3", IndicatorChInfo.NormalBk);
                            }
                            else
                            {
                                // Same flash choice as above, applied to the source-name element
                                // of the slot.
                                g.SetValue("a2", 1);
                                g.SetValue("a3", ici.GetChannelBkColor());
                            }
                            g = ei.Prop.CreateNode(si + "Sig");
                            g.SetValue("text", string.IsNullOrEmpty(out_info.SrcUserName) ? " " : out_info.SrcUserName);
                            g.SetValue("opaqueBackground", ici.GetChannelBkColor());
                            g.SetValue("textColor", ici.GetChannelTextColor());
                            g = ei.Method.CreateNode(ici.State.IsAbnormal ? "SetFlashOn" : "SetFlashOff");
                            g.SetValue("a1", si + "Sig");
                            if (ici.State.IsAbnormal)
                            {
                                g.SetValue("a2", IndicatorChInfo.AbnormalBk);
                                g.SetValue("a3", IndicatorChInfo.NormalBk);
                            }
                            else
                            {
                                g.SetValue("a2", 1);
                                g.SetValue("a3", ici.GetChannelBkColor());
                            }
                        }
                    }
                }
                // Events are fired only after all channels are collected, so each host gets one
                // FLASH_ACT event per notification.
                foreach (var host_evt in evts)
                    EventManager.FireEvent(host_evt.Value.Event);
            }
        }

        /// <summary>
        /// Handles meter levels from active configured commutators, feeds them into the meters'
        /// peak state and sends one FLASH_METHOD event per panel host with the new bar and peak
        /// values.
        /// </summary>
        void OnLevelIndicator(IEvent evt)
        {
            SolrovanModuleId com_id = new SolrovanModuleId(evt.Sender);
            // Turn off commutator indicators if the commutator is passive/inactive
            Commutator com = null;
            Commutators.TryGetValue(com_id, out com);
            // Active comes only from the latest AXIA_COMM_NOTIFY, so level events that arrive
            // before the first notification are ignored.
            if (com == null || !com.Active)
                return;
            Dictionary<string, IEvent> panel_evs = new Dictionary<string, IEvent>();
            foreach (IValueContainer v in evt)
            {
                // The container name is the meter id. When a group is active, names without the
                // group prefix are skipped and the prefix is removed before lookup.
                string mtr = v.ContainerName;
                if (!string.IsNullOrEmpty(CurrentIndGroup))
                {
                    if (!mtr.StartsWith(CurrentIndGroup))
                        continue;
                    mtr = mtr.Substring(CurrentIndGroup.Length);
                }
                MeterInfo mtr_info = null;
                Meters.TryGetValue(mtr, out mtr_info);
                if (mtr_info != null)
                {
                    // Convert.ToSingle returns 0 for a missing value, so a container without "l"
                    // or "r" counts as level 0 on that side.
                    float l = Convert.ToSingle(v.GetValue("l"), System.Globalization.CultureInfo.InvariantCulture);
                    float r = Convert.ToSingle(v.GetValue("r"), System.Globalization.CultureInfo.InvariantCulture);
                    // The peak state is updated once per meter container, before drawing, so every
                    // slot bound to the meter gets the same bar and peak values.
                    mtr_info.MtrData.NewPeaks(l, r);
                    foreach (var ch_info in mtr_info.Channels)
                    {
                        foreach (InfopanelUsage iui in ch_info.Value.Panels)
                        {
                            IEvent hlp_e = null;
                            panel_evs.TryGetValue(iui.Panel.Host, out hlp_e);
                            if (hlp_e == null)
                            {
                                hlp_e = EventManager.CreateFentetorEvent();
                                panel_evs.Add(iui.Panel.Host, hlp_e);
                                hlp_e.Receiver = SolrovanModuleId.GetEventAddress(iui.Panel.Host, "Main");
                                hlp_e.Sender = PluginSite.UniqueId;
                                hlp_e.Type = "FLASH_METHOD";
                            }
                            foreach (int idx in iui.Indexes)
                            {
                                string state_id = "s" + idx.ToString("00");
                                // Each slot index gets its own "sNN" node holding one DrawIndPeaks
                                // call with left bar, right bar, left peak and right peak.
                                var p = hlp_e.CreateNode(state_id).CreateNode("DrawIndPeaks");
                                p.SetValue("a1", mtr_info.MtrData.BarL);
                                p.SetValue("a2", mtr_info.MtrData.BarR);
                                p.SetValue("a3", mtr_info.MtrData.PeakL);
                                p.SetValue("a4", mtr_info.MtrData.PeakR);
                            }
                        }
                    }
                }
            }
            // Nothing is fired when no container matches a known meter.
            foreach (var itm in panel_evs)
                EventManager.FireEvent(itm.Value);
        }

        /// <summary>
        /// Sends one GET_AXIA_COMM_NOTIFY request to each configured commutator's event address,
        /// whatever event led to the call.
        /// </summary>
        void RequestState()
        {
            foreach (SolrovanModuleId com_id in Commutators.Keys)
            {
                IEvent hlp_e = EventManager.CreateFentetorEvent();
                hlp_e.Type = "GET_AXIA_COMM_NOTIFY";
                hlp_e.Receiver = com_id.EventAddress;
                hlp_e.Sender = PluginSite.UniqueId;
                EventManager.FireEvent(hlp_e);
            }
        }

        /// <summary>
        /// Called from ConfigFinished and on TPINFO_READY. For each panel, it sends configured
        /// properties to every slot, then an Init call to every slot, then the indicator mode.
        /// </summary>
        void SendFlashProp()
        {
            foreach (Infopanel ip in InfoPanels)
            {
                IEvent prop_evt = EventManager.CreateFentetorEvent();
                prop_evt.Receiver = SolrovanModuleId.GetEventAddress(ip.Host, "Main");
                prop_evt.Type = "FLASH_PROPERTY";
                IEvent method_evt = EventManager.CreateFentetorEvent();
                method_evt.Receiver = SolrovanModuleId.GetEventAddress(ip.Host, "Main");
                method_evt.Type = "FLASH_METHOD";
                // Runs over ChannelIds, not the distinct channels, so a channel shown in two slots
                // gets both slots set up.
                for (int i = 0; i < ip.ChannelIds.Length; ++i)
                {
                    IValueContainer ic = prop_evt.CreateNode("s" + i.ToString("00"));
                    foreach (var itm in FlashProp)
                    {
                        if(itm.Value != null)
                            ic.SetValue(itm.Key, itm.Value.ToString());
                    }
                    ic = method_evt.CreateNode("s" + i.ToString("00"));
                    // Each slot gets its own Init call in a separate FLASH_METHOD event, which is
                    // fired after the property event for the same panel.
                    ic.SetValue("Init", "a");
                }
                EventManager.FireEvent(prop_evt);
                EventManager.FireEvent(method_evt);
            }
            // Resends the current mode label, which a panel that has just started would not have.
            SendIndicatorMode();
        }

        /// <summary>
        /// A panel reporting TPINFO_READY gets properties, Init calls and mode again, and the state
        /// request then redraws the activity for all panels.
        /// </summary>
        void OnFlashConnected(IEvent evt)
        {
            DebugLog.DoDbgLog("MAIN", "Plugins", "OnFlashConnected:" + evt.Sender, EVT_LOG_TYPE.EVT_LOG_INFO);
            SendFlashProp();
            RequestState();
        }

        /// <summary>
        /// Requests the state of all commutators, once, if the connected host runs at least one of
        /// them; other hosts are ignored.
        /// </summary>
        void OnOtherHostConneced(IEvent evt)
        {
            string host = Convert.ToString(evt.GetValue("HOST_NAME") ?? "");
            DebugLog.DoDbgLog("MAIN", "Plugins", "Host connected:" + host, EVT_LOG_TYPE.EVT_LOG_INFO);
            foreach (SolrovanModuleId id in Commutators.Keys)
            {
                if (id.Host == host)
                {
                    RequestState();
                    break;
                }
            }
        }

        /// <summary>
        /// Sends the mode label to every panel as the IndicatorMode text property.
        /// </summary>
        void SendIndicatorMode()
        {
            // An empty name sends nothing, so panels are never told to clear the label.
            if (string.IsNullOrEmpty(CurrentIndGroupName))
                return;
            foreach (Infopanel ip in InfoPanels)
            {
                IEvent prop_evt = EventManager.CreateFentetorEvent();
                prop_evt.Receiver = SolrovanModuleId.GetEventAddress(ip.Host, "Main");
                prop_evt.Type = "FLASH_PROPERTY";
                IValueContainer ic = prop_evt.CreateNode("IndicatorMode");
                ic.SetValue("text", CurrentIndGroupName);
                EventManager.FireEvent(prop_evt);
            }
        }
    }
}
