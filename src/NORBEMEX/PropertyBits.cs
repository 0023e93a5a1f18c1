using System.Runtime.InteropServices;

namespace NORBEMEX
{
    /// <summary>
    /// Edit flags of a splice mode: bits 0 to 21 of Data, in the order CheckSpliceModeGrid packs them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPLICE_PROPERTY
    {
        public uint Data;

        private int Bit(int n) { return (int)((Data >> n) & 1); }

        public int TemplateName { get { return Bit(0); } }
        public int ModeName { get { return Bit(1); } }
        public int ModeNote { get { return Bit(2); } }
        public int TargetLoss { get { return Bit(3); } }
        public int AlignType { get { return Bit(4); } }
        public int FocusRate { get { return Bit(5); } }
        public int FiberMfd { get { return Bit(6); } }
        public int ArcAdjust { get { return Bit(7); } }
        public int PullTest { get { return Bit(8); } }
        public int EstimateOption { get { return Bit(9); } }
        public int LossLimit { get { return Bit(10); } }
        public int CoreLimit { get { return Bit(11); } }
        public int CleaveLimit { get { return Bit(12); } }
        public int KerfOption { get { return Bit(13); } }
        public int ClearArc { get { return Bit(14); } }
        public int PreheatArc { get { return Bit(15); } }
        public int FuseArc { get { return Bit(16); } }
        public int TaperArc { get { return Bit(17); } }
        public int SecondArc { get { return Bit(18); } }
        public int AgainArc { get { return Bit(19); } }
        public int FuseExposal { get { return Bit(20); } }
        public int FuseSpeed { get { return Bit(21); } }
    }

    /// <summary>
    /// Edit flags of a heater mode: bits 0 to 2 of Data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct HEAT_PROPERTY
    {
        public uint Data;

        public int TemplateName { get { return (int)(Data & 1); } }
        public int ModeName { get { return (int)((Data >> 1) & 1); } }
        public int ModeNote { get { return (int)((Data >> 2) & 1); } }
    }

    /// <summary>
    /// A record's splice time: the date where BeltarixUtils.DateTime2Uint puts it (year bits 20-31,
    /// month 16-19, day 11-15), the hour in bits 6-10 and the minute in bits 0-5.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct StorageRecordClock
    {
        public uint Data;

        public uint YearNum { get { return Data >> 20; } }
        public uint MonthNum { get { return (Data >> 16) & 0xF; } }
        public uint DayNum { get { return (Data >> 11) & 0x1F; } }
        public uint HourNum { get { return (Data >> 6) & 0x1F; } }
        public uint MinuteNum { get { return Data & 0x3F; } }
    }
}
