namespace Bribenor {
    using System;
    using System.Windows.Forms;
    using Solrovan;

    public class MeterData {//класс, отвечающий за отображения данных
        public float BarL; //уровень столбца с левого канала
        public float BarR; //уровень столбца с правого канала
        public float PeakL; //пик левого столбца
        public float PeakR; //пик правого столбца
        float PeakFallStep; //шаг падения
        long PeakLTime; //время последнего пика левого канала
        long PeakRTime; //время последнего пика правого канала
        // общие параметры
        float ReleaseMlt = 0.5f; //множитель для реакции столбца на изменение уровня
        long PeakHoldTime = 30000000; // время удержания пика, 3 секунды в тиках по 100 нс
        float PeakFallDbSec = 13.3f; //скорость падения пика децибелы/с
        float RateHz = 10.0f; //частота обновления данных в Hz
        float LowestDbfs = 60; // нижний порог отображения
        long PrevTicks; // Счетчик тиков

        public MeterData() {
            SetParams(ReleaseMlt, PeakHoldTime, PeakFallDbSec, RateHz, LowestDbfs);
        }

        // release_mlt - множитель для реакции столбца на изменение уровня
        // peak_hold_time удержания пика, 30000000 = 3 секунды (в тиках по 100 нс)
        // peak_fall_db_sec  скорость падения пика децибелы/с - 13.3 децибелы в секунду
        // rate_hz - частота обновления данных, Frequency in Hertz (Гц)
        // lowes_dbfs - нижний порог отображения, Database to Full Scale (dBFS) - единица измерения, показывающая 
        // громкость звука относительно 0. 0 – это максимум, отрицательные значения показывают тихий звук  
        public void SetParams(float release_mlt, long peak_hold_time, float peak_fall_db_sec, float rate_hz, float lowes_dbfs) {
            ReleaseMlt = release_mlt;
            PeakHoldTime = peak_hold_time;
            PeakFallDbSec = peak_fall_db_sec;
            RateHz = rate_hz;
            // Одна секунда, поделённая на частоту обновления, даст нам время между 
            // обновления в секундах - вот такой шаг мы и делаем, когда пик не в холде
            PeakFallStep = PeakFallDbSec / RateHz;
            LowestDbfs = lowes_dbfs;
        }

        public void NewPeaks(float l, float r) {// метод, в который поступают новые данные

            // ограничиваем значения снизу порогом отображения
            if (l < -LowestDbfs) l = -LowestDbfs;
            if (r < -LowestDbfs) r = -LowestDbfs;

            var ticksnow = DateTime.Now.Ticks;
            // PrevTicks starts at zero, so on the first call elapsed is huge and the branch below
            // always runs, seeding bars and peaks from the first reading.
            var elapsed = DateTime.Now.Ticks - PrevTicks;   // Временной интервал, прошедший 
            // между предыдущим обновлением и текущим
            PrevTicks = ticksnow;

            // 30000000 ticks is 3 seconds. After a gap this long the old bars and peaks are stale,
            // so they jump straight to the new levels instead of falling.
            if (elapsed > 30000000L) {
                // Если обновление не происходило долго, пики и столбцы синхронизируются
                BarL = PeakL = l;
                BarR = PeakR = r;
                PeakLTime = ticksnow;
                PeakRTime = ticksnow;
                return;
            }
            // левый канал
            PeakL = NewBarValue(PeakL, l, ticksnow, ref PeakLTime);
            // правый канал
            PeakR = NewBarValue(PeakR, r, ticksnow, ref PeakRTime);

            // столбцы
            BarL = NewBarLevel(BarL, l);
            BarR = NewBarLevel(BarR, r);
        }

        float NewBarValue(float oldPeak, float newLevel, long ticksnow, ref long PeakTime) {
            // An equal level also restarts the hold time, so a steady signal keeps its peak held.
            if (oldPeak <= newLevel) { // новое значение не меньше текущего пика
                // делаем новый пик
                PeakTime = ticksnow;
                return newLevel;
            }

            // пик выше нового значения

            if (ticksnow - PeakTime > PeakHoldTime) {
                // пик уже не висит, а падает
                return oldPeak - PeakFallStep;
            }

            // пик ещё не старый (меньше PeakHoldTime), можно дальше не считать
            return oldPeak;
        }

        float NewBarLevel(float oldBar, float newLevel) {
            if (oldBar <= newLevel) {
                // столбец сразу поднимается до нового уровня
                return newLevel;
            }

            // столбец опускается плавно
            return oldBar - (oldBar - newLevel) * ReleaseMlt;
        }
    }

    // Класс, хранящий данные об одном канале

    internal struct OutInfoStruct {
        public string Id;
        public string Name;
        public string SrcName; //Source Channel Name
        public string SrcUserName;
        public uint SrcRtpn; // Source Channel RTPN если источника нет, значение 0
        public string Mtr; // идентификатор логгера
        public bool Reserve;
        public string ModeCommutation; //AUTO, PRG
        public string ModeReserve; //AUTO, PRG
        public string NodeIp;
        public uint NodeOut; // Node_Output Channel RTPN если выход не в узле - 0
        public string Abnormal;

        // Создает данные из оболочки узла коммутатора
        public OutInfoStruct(IValueContainer node) {
            Id = Convert.ToString(node.GetValue("Name"));
            Name = Convert.ToString(node.GetValue("UserName"));
            // UserName falls back to the Name value, so Name is never empty while "Name" is set.
            if (String.IsNullOrEmpty(Name)) Name = Id;
            SrcName = Convert.ToString(node.GetValue("SrcName"));
            SrcUserName = Convert.ToString(node.GetValue("SrcUserName"));
            // A missing value becomes 0, but a non-numeric or negative value makes uint.Parse
            // throw and aborts the whole constructor. The same applies to NodeOut.
            SrcRtpn = uint.Parse((node.GetValue("SrcRtpn") ?? "0").ToString());
            if (String.IsNullOrEmpty(SrcName)) {
                if (SrcRtpn == 0)
                    SrcName = "OFF";
                else
                    SrcName = "RTPN:" + SrcRtpn;
            }
            if (String.IsNullOrEmpty(SrcUserName))
                SrcUserName = SrcName;
            // Only the exact string "RES" marks reserve. Any other value, including a missing one,
            // means the main path.
            Reserve = Convert.ToString(node.GetValue("Reserve")) == "RES";
            Mtr = Convert.ToString(node.GetValue("mtr_id") ?? "");
            ModeCommutation = Convert.ToString(node.GetValue("SwitchMode") ?? "PRG");
            ModeReserve = Convert.ToString(node.GetValue("ReserveMode") ?? "PRG");
            NodeIp = Convert.ToString(node.GetValue("NodeIp") ?? "1.1.1.1");
            NodeOut = uint.Parse((node.GetValue("NodeOut") ?? "0").ToString());
            Abnormal = Convert.ToString(node.GetValue("Abnormal") ?? "");
            // Line breaks become spaces so the fault text shows on one line. Text that is only
            // whitespace trims to empty and does not count as abnormal.
            Abnormal = Abnormal.Replace('\n', ' ');
            Abnormal = Abnormal.Replace('\r', ' ');
            Abnormal = Abnormal.Trim();
        }

        public bool IsAbnormal { get { return !String.IsNullOrEmpty(Abnormal); } }
    }

    internal class IndicatorChInfo {
        public OutInfoStruct State;
        /// <summary>
        /// The colours are kept as strings and returned unchanged to the caller.
        /// </summary>
        public static string NormalBk = "null";
        public static string ReserveBk = "0xFF0000";
        public static string AbnormalBk = "0xFF0000";
        public static string NormalText = "0xFFFFFF";
        public static string ReserveText = "0x0";
        public static string AbnormalText = "0xFFFFFF";

        public IndicatorChInfo(IValueContainer node) {
            State = new OutInfoStruct(node);
        }

        public string GetChannelBkColor() {
            // A fault outranks reserve, so an abnormal channel in reserve still gets the fault
            // colours.
            if (State.IsAbnormal) return AbnormalBk;
            if (State.Reserve) return ReserveBk;
            return NormalBk;
        }

        public string GetChannelTextColor() {
            if (State.IsAbnormal) return AbnormalText;
            if (State.Reserve) return ReserveText;
            return NormalText;
        }
    }

    internal struct SolrovanModuleId {

        public string Host;
        public string Module;

        public string EventAddress { get { return GetEventAddress(Host, Module); } }
        public bool IsLocal { get { return String.IsNullOrEmpty(Host); } }

        public SolrovanModuleId(string host, string obj) {
            Host = host;
            Module = obj;
        }

        public SolrovanModuleId(string full_name) {
            // A name without a leading "/" is taken whole as a local module, dots included.
            if (!full_name.StartsWith("/")) {
                // Коммутатор на том же узле
                Host = "";
                Module = full_name;
                return;
            }

            int dot = full_name.IndexOf('.');
            if (dot < 0) throw new Exception("Wrong commutator id:" + full_name);
            // The split is at the first dot, so the host part cannot contain a dot, but the module
            // part can. "/node1.sw" gives Host "node1" and Module "sw". "/.sw" and "/node1." both
            // throw.
            Host = full_name.Substring(1, dot - 1);
            Module = full_name.Substring(dot + 1);
            if (String.IsNullOrEmpty(Module) || String.IsNullOrEmpty(Host))
                throw new Exception("Wrong commutator id:" + full_name);
        }

        public static string GetEventAddress(string host, string module) {
            
                // This builds the same "/host.module" form that the parsing constructor accepts,
                // so the two round-trip.
                if (String.IsNullOrEmpty(host)) return module;
                else return "/" + host + "." + module;
        }

        public bool IsValid { get { return !String.IsNullOrEmpty(Module); } }

    }
}
