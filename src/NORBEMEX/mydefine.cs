/*
 * Declares fixed binary layouts for the device's parameter tables and splice records, plus plain
 * zero-based enums. Every struct uses sequential layout with Pack = 1, so fields sit back to back
 * with no padding and each offset is the running byte sum. USERINFO, ENCRYPT, the four factory
 * tables, TABLE_MACHINE and TABLE_OPTION each hold 124 bytes of data followed by a 4-byte DataCrc,
 * so each is 128 bytes. ParameterModule and RecParameterModule nest these tables inline with
 * arrays of SPLICE and HEATER entries, and RecordHeader and the two StorageRecord structs describe
 * a store of splice records. In a default-constructed instance every array field is null until
 * assigned.
 */
using System.Runtime.InteropServices;

namespace NORBEMEX
{
    /// <summary>
    /// Values run from 0 to 23 in declaration order, so NONE_BTN is 23, one past SETDATE_BIN at 22;
    /// inserting a member shifts every later value, along with anything that stores these values or
    /// indexes by them.
    /// </summary>
    public enum btnList
    {
        SPMODE_BTN = 0,
        HTMODE_BTN,
        RECORD_BTN,
        PARAM_BTN,
        SPTEMP_BTN,
        HTTEMP_BTN,
        COMNO_BTN,
        SAVE_BTN,
        SAVERD_BTN,
        REC_BTN,
        SEND_BTN,
        OPEN_BTN,
        FLASHPAR_BTN,
        INIT_BTN,
        NEW_BTN,
        CHGPWD_BTN,
        DEL_BTN,
        EXIT_BTN,
        UNLOCK_BTN,
        MIN_BTN,
        CLOSE_BTN,
        SETLANG_BTN,
        SETDATE_BIN,
        NONE_BTN
    };

    /// <summary>
    /// Numbered 0 to 3 in declaration order, from STATE_SMALL to STATE_DISNABLE.
    /// </summary>
    public enum btnState
    {
        STATE_SMALL = 0,
        STATE_BIG,
        STATE_FLASH,
        STATE_DISNABLE
    };

    /// <summary>
    /// SPMODE_GRID is 0 and each member is one higher, so MAX_GRID is 13, equal to the number of
    /// grid entries before it; the four factory entries follow the same order as the members of
    /// TABLE_FACTORY.
    /// </summary>
    public enum GridList
    {
        SPMODE_GRID = 0,
        HTMODE_GRID,
        RECORD_GRID,
        USERINFO_GRID,
        ENC_GRID,
        FACT_SYSTEM_GRID,
        FACT_MOTOR_GRID,
        FACT_MOTORDIS_GRID,
        FACT_CAMERA_GRID,
        OPT_GRID,
        MACHINE_GRID,
        SPTEMP_GRID,
        HTTEMP_GRID,
        MAX_GRID
    };

    //-----------------------------------------------------------

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct USERINFO
    {
        /// <summary>
        /// With Pack = 1 the nine uint counters and offsets fill bytes 0 to 35, Reserved fills 36
        /// to 123 and DataCrc sits at 124, for 128 bytes in all.
        /// </summary>
        public uint lTotArcCnt;                     // 历史放电次数
        public uint lCurArcCnt;                     // 当前放电次数

        public uint lXVerOff;                       // X垂直偏置
	    public uint lYVerOff;                       // Y垂直偏置
	    public uint lXHorOff;                       // X水平偏置
	    public uint lYHorOff;                       // Y水平偏置

        public uint SpliceDate;
        public uint SpliceCount;

        /// <summary>
        /// RealTotArcCnt takes 4 bytes that the WELSALOR USERINFO leaves in Reserved, which is why
        /// Reserved is 88 bytes here and 92 there; both layouts stay at 128 bytes.
        /// </summary>
        public uint RealTotArcCnt;
        /// <summary>
        /// A field added above must be paid for by shrinking Reserved by the same number of bytes,
        /// otherwise DataCrc moves off offset 124 and the table grows past 128 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 88)]
        public byte[] Reserved;
        public uint DataCrc;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ENCRYPT
    {
        /// <summary>
        /// 16 bytes of uint fields, the 20-byte KeyData and the 88-byte Reserved come to 124, which
        /// leaves DataCrc at offset 124 of a 128-byte table.
        /// </summary>
        public uint lNCount;
        public uint lDays;
        public uint lRemainderCounts;
        public uint lStatus;
        /// <summary>
        /// KeyData and Reserved are null in a default ENCRYPT; SizeConst fixes their marshalled
        /// length at 20 and 88 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] KeyData;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 88)]
        public byte[] Reserved;
        public uint DataCrc;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TABLEFACTORYSYS
    {
        /// <summary>
        /// Eighteen uint fields, lMonitorLedBright through lGapClearArc, take bytes 0 to 71;
        /// wBaseArc follows at 72 and the twelve shorts of wArcResult fill 74 to 97.
        /// </summary>
        public uint lMonitorLedBright;
        public uint lLcdBrightVal;

        public uint lElecPosX;
        public uint lElecPosY;
        public uint lXLedVolt;
	    public uint lYLedVolt;
	    public uint lXLightVal;
	    public uint lYLightVal;
	    public uint lXLightErr;
	    public uint lYLightErr;
	    public uint lArcCaliPress;
	    public uint lArcCaliTemp;
	    public uint lArcCaliResult;
	    public uint lHeatMiddleLow;
	    public uint lHeatMiddleHigh;
	    public uint lHeatBorderLow;
	    public uint lHeatBorderHigh;

        /// <summary>
        /// lGapClearArc occupies the slot where the WELSALOR TABLEFACTORYSYS has lCamAdjustFlag,
        /// and the layouts part from here on: that version goes straight to a 52-byte Reserved.
        /// </summary>
        public uint lGapClearArc;

        /// <summary>
        /// wBaseArc is unsigned, while the wArcResult entries after it are signed 16-bit values.
        /// </summary>
        public ushort wBaseArc;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public short[] wArcResult;

        /// <summary>
        /// These 26 bytes cover offsets 98 to 123, so DataCrc again lands at 124 of 128.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
        public byte[] Reserved;
        public uint DataCrc;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TABLEFACTORYMOTORPAR
    {
	    /// <summary>
	    /// The six per-axis values fill bytes 0 to 23 in the order L press, R press, X focus, Y
	    /// focus, X align, Y align, and the Tab arrays and TABLEFACTORYMOTORDIS repeat that axis
	    /// order.
	    /// </summary>
	    public uint lLPressCl;
	    public uint lRPressCl;
	    public uint lXFocusCl;
	    public uint lYFocusCl;
        public uint lXAlignCl;
        public uint lYAlignCl;

	    /// <summary>
	    /// Each Tab array holds two uints, so the six arrays take 48 bytes (24 to 71), and the 52
	    /// reserved bytes bring the table to 124 before DataCrc.
	    /// </summary>
	    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	    public uint[] lLPressTab;
	    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	    public uint[] lRPressTab;
	    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	    public uint[] lXFocusTab;
	    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	    public uint[] lYFocusTab;
	    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public uint[] lXAlignTab;
	    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
	    public uint[] lYAlignTab;

	    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 52)]
	    public byte[] Reserved;
	    public uint DataCrc;
    }

    // --------------------------------------------------------

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TABLEFACTORYMOTORDIS
    {
        /// <summary>
        /// The Home, Max and Min groups each list the six axes in the same order, 18 uints or 72
        /// bytes; with 52 reserved bytes and DataCrc the table is 128 bytes.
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

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TABLEFACTORYCAMERA
    {
        /// <summary>
        /// The camera block is held as 124 raw bytes with no inner fields, and DataCrc follows at
        /// 124 for a 128-byte table.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 124)]
        public byte[] wCameraPara;
        public uint DataCrc;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TABLE_FACTORY
    {
        /// <summary>
        /// Has no Reserved or DataCrc of its own: it is the factory tables back to back with the
        /// camera table twice, 3 × 128 + 2 × 128 = 640 bytes, and each part carries its own
        /// DataCrc.
        /// </summary>
        public TABLEFACTORYSYS FactorSysPar;
        public TABLEFACTORYMOTORPAR FactorMotorPar;
        public TABLEFACTORYMOTORDIS FactorMotorDis;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public TABLEFACTORYCAMERA[] FactorCameraPar;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TABLE_MACHINE
    {
        /// <summary>
        /// Twenty uints from lSysBuzzerVol to lParaVerNum fill bytes 0 to 79, and bMainBordNum then
        /// occupies 80 to 88.
        /// </summary>
        public uint lSysBuzzerVol;              // 蜂鸣器的频率
        public uint lTempValueUnit;             // 温度数值的单位 0：摄氏度，1：华氏度
        public uint lCurLangType;               // 当前使用的语言包类型
        public uint lCurMonitorPos;             // 当前显示放电图像的区域
        public uint lOpenDustCheck;             // 防尘罩状态 0:防尘罩配件关闭，1:防尘罩配件打开
        public uint lOpenPasswordLock;          // 是否启用加密
        public uint lMonitorShutDown;           // 显示器是否自动关机
        public uint lMachineShutDown;           // 是否自动关机
        public uint lKeypadLightShutDown;       // 键盘灯是否自动关闭

        public uint lSysPassWord;               // 系统密码
        public uint lAutoHeaterOn;              // 自动加热开关
        public uint lElecCautionCnt;            // 电极警告阀值
        public uint lElecWarningCnt;            // 电极警戒阀值
        public uint lMaintLastClock;            // 最后一次维护时间
        public uint lMaintFirstClock;           // 推出工卡的时间
        public uint lLangFlag0;                 // 语言包锁定标志
        public uint lLangFlag1;                 // 语言包加载标志

        public uint lMachSerNum;                // 设备编号
        public uint lSoftVerNum;                // 软件版本号
	    public uint lParaVerNum;                // 参数版本号

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
	    public byte[] bMainBordNum;             // 主板编号（9字节）

        /// <summary>
        /// The nine-byte board number and these three flag bytes make 12 bytes, which brings
        /// lMaintCount back to the four-byte boundary at offset 92.
        /// </summary>
        public byte bSerialLockFlag0;
	    public byte bSerialLockFlag1;
	    public byte bSerialLockFlag2;

        public uint lMaintCount;                // 维护次数
        public uint lMainFactoryLeave;          // 出工厂的维护次数

        /// <summary>
        /// From here the layout departs from the WELSALOR TABLE_MACHINE: lMachSerNumF3 is at 100,
        /// bTouchSwitch at 102, bBeepDuty at 103, wBeepPeriod at 104 and lBeepFlag at 106, which
        /// Pack = 1 leaves unpadded on a two-byte boundary.
        /// </summary>
        public ushort lMachSerNumF3;
        public byte bTouchSwitch;
        public byte bBeepDuty;
        public ushort wBeepPeriod;
        public uint lBeepFlag;

        /// <summary>
        /// These 14 bytes cover 110 to 123 and leave DataCrc at 124; the WELSALOR version needs 18
        /// here because its fields after lMachSerNumF3 take 4 bytes instead of 8.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 14)]
	    public byte[] Reserved;

        public uint DataCrc;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TABLE_OPTION
    {
        /// <summary>
        /// Twenty-two uint settings in the three groups marked by the divider comments take 88
        /// bytes, and with 36 reserved bytes DataCrc sits at 124; the WELSALOR TABLE_OPTION has the
        /// identical layout.
        /// </summary>
        public uint lEnableAutoStart;
        public uint lEnablePauseOne;
        public uint lEnablePauseTwo;
        public uint lDispCleaveAngle;
        public uint lDispAxisOffset;
        public uint lIgnoreCleaveErr;
        public uint lIgnoreAngleErr;
        public uint lIgnoreLossErr;
        public uint lIgnoreBubbleErr;
        public uint lIgnoreFatErr;
        public uint lIgnoreThinErr;
        // --------------------
        public uint lArcCompPress;
        public uint lArcCompTemp;
        // --------------------
        public uint lFbrImgGap;
        public uint lFbrImgOne;
        public uint lFbrImgAlign;
        public uint lFbrImgTwo;
        public uint lFbrImgArc;
        public uint lFbrImgEst;
        // --------------------
        public uint lOthPauseRealign;
        public uint lRecStorDis;
        public uint lAdjustAutoAim;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
        public byte[] Reserved;
        public uint DataCrc;
    }

    //-------------------------------------------------------

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct HEATER
    {
        /// <summary>
        /// bModeIndex follows propModeProp with no padding, and the fields from bModeIndex to
        /// DataCrc add up to 124 bytes (six single bytes, three ushorts, 32 bytes of names and
        /// note, 76 reserved, 4 CRC), so the whole struct is 124 bytes plus the size of
        /// HEAT_PROPERTY.
        /// </summary>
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

        /// <summary>
        /// TemplateName, ModeName and ModeNote are fixed byte buffers of 8, 8 and 16 bytes rather
        /// than strings, so any text kept in them is capped at that many bytes.
        /// </summary>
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

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ARC
    {
        /// <summary>
        /// Four bytes with no padding: two single bytes, then a ushort at offset 2; SPLICE holds
        /// six of these and StorageRecord three.
        /// </summary>
        public byte bIntensOff;
        public byte bTimeUnit;
        public ushort wTimeCount;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ByteTemp
    {
        /// <summary>
        /// Wrapping the 12-byte array in a struct lets StorageRecord declare inline arrays of these
        /// rows, for example bCleaveAngle as 4 × 12 = 48 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] bTemp;
    }


    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SPLICE
    {
        /// <summary>
        /// After propModeProp the offsets run as follows: 22 single bytes, six ARC entries (46 so
        /// far), four bytes (50), four ushorts (58), names and note (90), bGapLimit (91) and 29
        /// reserved bytes (120), with DataCrc ending at 124.
        /// </summary>
        public SPLICE_PROPERTY propModeProp;
	    public byte bModeIndex;
	    public byte bModeLock;
	    public byte bModeDefine;
	    public byte bModeActive;
	    public byte bTemplateIndex;
	    public byte bSpliceType;
	    public byte bTargetLoss;
	    public byte bAlignType;
	    public byte bFiberType;
        public byte bFbierNum;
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

        /// <summary>
        /// bGapLimit sits after the name buffers rather than with the other limit bytes, so its
        /// offset depends on every field before it.
        /// </summary>
        public byte bGapLimit;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 29)]
        public byte[] Reserved;
        public uint DataCrc;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ParameterModule
    {
        /// <summary>
        /// Holds 16 USERINFO and 2 ENCRYPT tables (2048 + 256 bytes), then the 640-byte factory
        /// block and the 128-byte option and machine tables, then 60 and 100 SPLICE entries and 16
        /// and 32 HEATER entries, all inline and in this order.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public USERINFO[] UserInfoParameter;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public ENCRYPT[] UserEncryptParameter;
        public TABLE_FACTORY FactroyParameter;
        public TABLE_OPTION SpliceOptionParameter;
        public TABLE_MACHINE MachineParameter;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
        public SPLICE[] SpliceTemp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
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
        /// Same sequence as ParameterModule, but with one USERINFO and one ENCRYPT instead of 16
        /// and 2, so everything from FactroyParameter on starts 15 × 128 + 128 = 2048 bytes
        /// earlier.
        /// </summary>
        public USERINFO UserInfoParameter;
        public ENCRYPT UserEncryptParameter;
        public TABLE_FACTORY FactroyParameter;
        public TABLE_OPTION SpliceOptionParameter;
        public TABLE_MACHINE MachineParameter;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
        public SPLICE[] SpliceTemp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public SPLICE[] SpliceMode;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public HEATER[] HeaterTemp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public HEATER[] HeaterMode;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct StorageRecord
    {
        /// <summary>
        /// The eight setting bytes, the 8-byte bModeName and three ARC entries take bytes 0 to 27,
        /// then clkSpliceTime follows; the fields after it take 224 more bytes, so a record is 252
        /// bytes plus the size of StorageRecordClock.
        /// </summary>
        public byte bFiberNum;
        public byte bModeIndex;
        public byte bGapLimit;
        public byte bKerfOffLimit;
        public byte bCleaveLimit;
        public byte bLossLimit;
        public byte bSetGap;
        public byte bKerfOverlap;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] bModeName;

        public ARC arcPreheatArc;
        public ARC arcFuseArc;
        public ARC arcSecondArc;

        public StorageRecordClock clkSpliceTime;

        /// <summary>
        /// bEndfaceGap and bCoreDiff hold two 12-byte rows each and bCleaveAngle holds four, 96
        /// bytes together.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public ByteTemp[] bEndfaceGap;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public ByteTemp[] bCoreDiff;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public ByteTemp[] bCleaveAngle;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] bLossValue;
        /// <summary>
        /// bChkErrCode holds twelve ushorts (24 bytes), and bLossErrFlag after it is a two-byte
        /// ushort.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public ushort[] bChkErrCode;

        public ushort bLossErrFlag;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 90)]
        public byte[] bReserved;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct StorageRecord1
    {
        /// <summary>
        /// Same total size as StorageRecord: it adds the 2-byte wNextRecord, drops the 8-byte
        /// bModeName, narrows bLossErrFlag to one byte and grows bReserved from 90 to 97, and 2 − 8
        /// − 1 + 7 = 0; still, every field after wNextRecord sits at a different offset.
        /// </summary>
        public ushort wNextRecord;

        public byte bFiberNum;
        public byte bModeIndex;
        public byte bGapLimit;
        public byte bKerfOffLimit;
        public byte bCleaveLimit;
        public byte bLossLimit;
        public byte bSetGap;
        public byte bKerfOverlap;

        public ARC arcPreheatArc;
        public ARC arcFuseArc;
        public ARC arcSecondArc;

        public StorageRecordClock clkSpliceTime;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public ByteTemp[] bEndfaceGap;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public ByteTemp[] bCoreDiff;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public ByteTemp[] bCleaveAngle;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public byte[] bLossValue;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
        public ushort[] bChkErrCode;

        public byte bLossErrFlag;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 97)]
        public byte[] bReserved;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RecordHeader
    {
        /// <summary>
        /// The three ushort fields, the 8-byte wRecordOff and 90 reserved bytes make a 104-byte
        /// prefix; wList (5000 ushorts, 10000 bytes) and bAlloc (5000 bytes) follow, so the header
        /// is 15104 bytes, with both arrays having one entry for each of 5000 positions.
        /// </summary>
        public ushort wTotalCount;
	    public ushort wHeadIndex;
	    public ushort wTailIndex;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
        public byte[] wRecordOff;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 90)]
        public byte[] bReserved;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5000)]
        public ushort[] wList;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5000)]
        public byte[] bAlloc;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct RecordFile
    {
        /// <summary>
        /// Contains only the header, so marshalling a RecordFile covers the 15104 header bytes and
        /// no StorageRecord data.
        /// </summary>
        public RecordHeader HeaderInfo;
    }

    public enum change
    {
        /// <summary>
        /// CAN_CHANGE is 0 and NO_CHANGE is 1, so a default-initialized change value is CAN_CHANGE.
        /// </summary>
        CAN_CHANGE,
        NO_CHANGE
    };
}
