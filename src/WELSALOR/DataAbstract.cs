/*
 * Declares byte-exact images of the splicer's parameter tables and splice-record storage, for
 * conversion through BytesToStruct and StructToBytes. Every structure uses sequential layout with
 * Pack = 1, so fields sit back to back with no padding, and field order plus each SizeConst fixes
 * the byte offsets. Many tables end in a reserved filler and a four-byte DataCrc, and several come
 * to 128 bytes in total. ParameterModule nests the tables into one block, and RecParameterModule
 * holds the same block with a single user-info entry and a single encrypt entry.
 */
using System.Runtime.InteropServices;
using NORBEMEX;

namespace WELSALOR
{
    #region structure data

    /// <summary>
    /// Four bytes: an intensity offset, a time unit and a two-byte count. Six of these sit in
    /// SPLICE and three in StorageRecord.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ARC
    {
        public byte bIntensOff;
        public byte bTimeUnit;
        public ushort wTimeCount;
    }  //4byte 

    /// <summary>
    /// The fields add up as 4 + 4 + 20 + 96 + 4, giving 128 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ENCRYPT
    {
        public uint DefaultDays;
        public uint lStatus;
        /// <summary>
        /// Allocate every ByValArray field with SizeConst elements before calling StructToBytes,
        /// because a shorter array makes marshaling throw.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] KeyData;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 96)]
        public byte[] Reserved;
        public uint DataCrc;
    }

    /// <summary>
    /// MAX_GRID equals the count of the thirteen values before it, so it serves as the number of
    /// entries.
    /// </summary>
    public enum GridList
    {
        SPMODE_GRID = 0,
        HTMODE_GRID = 1,
        RECORD_GRID = 2,
        USERINFO_GRID = 3,
        ENC_GRID = 4,
        FACT_SYSTEM_GRID = 5,
        FACT_MOTOR_GRID = 6,
        FACT_MOTORDIS_GRID = 7,
        FACT_CAMERA_GRID = 8,
        OPT_GRID = 9,
        MACHINE_GRID = 10,
        SPTEMP_GRID = 11,
        HTTEMP_GRID = 12,
        MAX_GRID = 13
    }
 
    /// <summary>
    /// After HEAT_PROPERTY the fields take 124 bytes: 12 for the control bytes and three ushorts,
    /// 32 for the names and note, 76 reserved and 4 for DataCrc.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct HEATER
    {
        public HEAT_PROPERTY propModeProp;
        public byte bModeIndex;
        public byte bModeLock;
        public byte bModeDefine;
        public byte bModeActive;

        public byte bTemplateIndex;
        public byte bHeaterContrl;
        public ushort wHeaterTemp;
        public ushort wHeaterTime;
        public ushort wCoolingTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] TemplateName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] ModeName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] ModeNote;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 76)]
        public byte[] Reserved;
        public uint DataCrc;
    }

    /// <summary>
    /// structure table : factory parameter table
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ParameterModule
    {
        /// <summary>
        /// The tables follow one another in declaration order, so reordering fields or changing a
        /// SizeConst moves the offset of every later table.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public USERINFO[] UserInfoParameter;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public ENCRYPT[] UserEncryptParameter;
        public TABLE_FACTORY FactroyParameter;
        public TABLE_OPTION SpliceOptionParameter;
        public TABLE_MACHINE MachineParameter;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public SPLICE[] SpliceTemp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public SPLICE[] SpliceMode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public HEATER[] HeaterTemp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public HEATER[] HeaterMode;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RecParameterModule
    {
        /// <summary>
        /// Single instances here replace ParameterModule's 16-element USERINFO array and 2-element
        /// ENCRYPT array, so every table after them starts at an earlier offset.
        /// </summary>
        public USERINFO UserInfoParameter;
        public ENCRYPT UserEncryptParameter;
        public TABLE_FACTORY FactroyParameter;
        public TABLE_OPTION SpliceOptionParameter;
        public TABLE_MACHINE MachineParameter;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public SPLICE[] SpliceTemp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public SPLICE[] SpliceMode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public HEATER[] HeaterTemp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public HEATER[] HeaterMode;
    }

    /// <summary>
    /// structure table :ff record area
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RecordDetails
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2000)]
        public byte[] StorageRecord1;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RecordFile
    {
        public RecordHeader HeaderInfo;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RecordHeader
    {
        #region
        /// <summary>
        /// The first 80 bytes form the header: three ushorts (6 bytes), bVersion (8) and bReserved
        /// (66).
        /// </summary>
        public ushort wTotalCount;
        public ushort wHeadIndex;
        public ushort wTailIndex;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] bVersion;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 66)]
        public byte[] bReserved;
        #endregion

        /// <summary>
        /// wList takes 20000 bytes as two-byte entries and bAlloc takes 10000 one-byte entries, so
        /// the whole structure is 80 + 20000 + 10000 = 30080 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10000)]
        public ushort[] wList;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10000)]
        public byte[] bAlloc;
    }

    /// <summary>
    /// After SPLICE_PROPERTY the fields take 124 bytes: 22 single bytes, 24 for six ARC values, 4
    /// more bytes, 8 for four ushorts, 32 for the names and note, 1 for SpliceDomain, 29 reserved
    /// and 4 for DataCrc.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPLICE
    {
        public SPLICE_PROPERTY propModeProp;
        public byte bModeIndex;
        public byte bModeLock;
        public byte bModeDefine;
        public byte bModeActive;

        public byte bTemplateIndex;
        public byte bSpliceType;
        public byte bTargetLoss;
        public byte bAlignType;

        public byte bLeftFocus;
        public byte bRightFocus;
        public byte bLeftMfd;
        public byte bRightMfd;

        public byte bArcAdjust;
        public byte bPullTest;
        public byte bLossEstimate;
        public byte bLossMin;
        public byte bLossLimit;
        public byte bCoreLimit;
        public byte bCleaveLimit;

        public byte bKerfOff;
        public byte bKerfGap;
        public byte bKerfOverlap;

        public ARC arcClearArc;
        public ARC arcPreheatArc;
        public ARC arcFuseArc;
        public ARC arcTaperArc;
        public ARC arcSecondArc;
        public ARC arcAgainArc;

        public byte bFuseExposal;
        public byte bFuseSpeed;
        public byte bTaperEnable;
        public byte bTaperSpeed;

        public ushort wTaperWait;
        public ushort wTaperLength;
        public ushort wSecondOn;
        public ushort wSecondOff;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] TemplateName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] ModeName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] ModeNote;
        public byte SpliceDomain;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 29)]
        public byte[] Reserved;
        public uint DataCrc;
    }

    /// <summary>
    /// structure table : DET table
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct StorageRecord
    {
        public byte bLossValue;
        public byte bCoreAngle;
        public byte bLeftAngle;
        public byte bRightAngle;
        public byte bCladOff;
        public byte bCoreOff;
        public byte bLossLimit;
        public byte bCleaveLimit;
        public byte bKerfOff;
        public byte bKerfGap;
        /// <summary>
        /// Despite its prefix this field is a ushort, so it takes two bytes, and every later field
        /// sits one byte further on than a one-byte field would place it.
        /// </summary>
        public ushort bKerfOverlap;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] ModeName;
        public ARC arcPreheatArc;
        public ARC arcFuseArc;
        public ARC arcSecondArc;
        public StorageRecordClock clkSpliceTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] bSplicePlace;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 76)]
        public byte[] bReserved;
    }

    /// <summary>
    /// structure table :camera table
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TABLEFACTORYCAMERA
    {
        /// <summary>
        /// 124 bytes of camera parameters plus DataCrc give 128 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 124)]
        public byte[] wCameraPara;
        public uint DataCrc;
    }

  

    /// <summary>
    /// structure table :motor table
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TABLEFACTORYMOTORDIS
    {
        /// <summary>
        /// Eighteen uints hold home, max and min values under six motor names, taking 72 bytes.
        /// With 52 reserved bytes and DataCrc the table is 128 bytes.
        /// </summary>
        public uint lLPressHome;
        public uint lRPressHome;
        public uint lXFocusHome;
        public uint lYFocusHome;
        public uint lXAlignHome;
        public uint lYAlignHome;
        public uint lLPressMax;
        public uint lRPressMax;
        public uint lXFocusMax;
        public uint lYFocusMax;
        public uint lXAlignMax;
        public uint lYAlignMax;
        public uint lLPressMin;
        public uint lRPressMin;
        public uint lXFocusMin;
        public uint lYFocusMin;
        public uint lXAlignMin;
        public uint lYAlignMin;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 52)]
        public byte[] Reserved;
        public uint DataCrc;
    }
    #endregion
}
