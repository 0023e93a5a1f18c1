/*
 * Redeclares, inside WELSALOR, the button and state enums and a set of 128-byte parameter tables
 * whose layouts differ in places from the NORBEMEX ones, and adds the tableList and dataType
 * enums. Declarations in the enclosing namespace take precedence over same-named types brought in
 * by the using directive, so within WELSALOR, names such as USERINFO and TABLE_MACHINE mean the
 * layouts here, and the NORBEMEX ones need qualified names. USERINFO, TABLEFACTORYSYS,
 * TABLEFACTORYMOTORPAR, TABLE_MACHINE and TABLE_OPTION each end with DataCrc at offset 124, so
 * they differ from their NORBEMEX counterparts only in bytes 0 to 123.
 */
using System.Runtime.InteropServices;
using NORBEMEX;

namespace WELSALOR
{
    /// <summary>
    /// Same members and values as NORBEMEX btnList, 0 to 23, but a distinct type, so a value of one
    /// needs an explicit cast to be used as the other.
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
    /// A type separate from NORBEMEX btnState, with the same four values 0 to 3.
    /// </summary>
    public enum btnState
    {
        STATE_SMALL = 0,
        STATE_BIG,
        STATE_FLASH,
        STATE_DISNABLE
    };

    /// <summary>
    /// USERINFO_TABLE is 0 and MAX_TABLE is 8, the number of tables before it; the order matches
    /// GridList from USERINFO_GRID to MACHINE_GRID, which starts at 3 there, so each table's number
    /// is its grid number minus 3.
    /// </summary>
    public enum tableList
    {
        USERINFO_TABLE = 0,
        ENCRYPT_TABLE,
        FACT_SYSTEM_TABLE,
        FACT_MOTOR_TABLE,
        FACT_MOTORDIS_TABLE,
        FACT_CAMERA_TABLE,
        OPTION_TABLE,
        MACHINE_TABLE,
        MAX_TABLE
    };

    // --------------------------------------------------------

    public enum dataType
    {
        /// <summary>
        /// Numbered 0 to 25 in order, so TYPE_MAX (25) equals the number of kinds before it as long
        /// as new kinds go before it; inserting one mid-list renumbers everything after it.
        /// </summary>
        TYPE_BLANK = 0,
        TYPE_TEXT,
        TYPE_FILL_BYTE,
        TYPE_BYTE,
        TYPE_WORD,
        TYPE_LONG,
        TYPE_FLOAT,
        TYPE_STR,
        TYPE_ONOFF,
        TYPE_LIST,
        TYPE_LIST_2,
        TYPE_LANGUAGE,
        TYPE_LANGUAGE_2,
        TYPE_DATEPICKER,
        TYPE_PASSWORD,
        TYPE_VERSION,
        TYPE_BITS_IN_LONG,
        TYPE_FILL_IN_LONG,
        TYPE_BITS_FBMODE,
        TYPE_BITS_YEAR,
        TYPE_BITS_MONTH,
        TYPE_BITS_DAY,
        TYPE_BITS_HOUR,
        TYPE_BITS_MINUTE,
        TYPE_BITS_INDEX,
        TYPE_MAX
    };

    //-----------------------------------------------------------

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct USERINFO
    {
        /// <summary>
        /// Eight uint fields fill bytes 0 to 31 and the 92-byte Reserved fills 32 to 123, four
        /// bytes more than in NORBEMEX USERINFO, which uses them for RealTotArcCnt; DataCrc stays
        /// at 124.
        /// </summary>
        public uint lTotArcCnt;                     // 历史放电次数
        public uint lCurArcCnt;                     // 当前放电次数

        public uint lXVerOff;                       // X垂直偏置
        public uint lYVerOff;                       // Y垂直偏置
        public uint lXHorOff;                       // X水平偏置
        public uint lYHorOff;                       // Y水平偏置

        public uint SpliceDate;
        public uint SpliceCount;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 92)]
        public byte[] Reserved;
        public uint DataCrc;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TABLEFACTORYSYS
    {
        /// <summary>
        /// Eighteen uints (0 to 71) end with lCamAdjustFlag where the NORBEMEX version has
        /// lGapClearArc; with no arc fields after it, 52 reserved bytes bring the table to 124, and
        /// DataCrc ends it at 128.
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
        public uint lCamAdjustFlag;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 52)]
        public byte[] Reserved;
        public uint DataCrc;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TABLEFACTORYMOTORPAR
    {
        /// <summary>
        /// The same layout, byte for byte, as NORBEMEX TABLEFACTORYMOTORPAR: 24 bytes of axis
        /// values, six two-entry Tab arrays (48 bytes), 52 reserved bytes and DataCrc.
        /// </summary>
        public uint lLPressCl;
        public uint lRPressCl;
        public uint lXFocusCl;
        public uint lYFocusCl;
        public uint lXAlignCl;
        public uint lYAlignCl;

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
    public struct TABLE_FACTORY
    {
        /// <summary>
        /// FactorMotorDis and FactorCameraPar use the same type names as in NORBEMEX; with those
        /// layouts they add 128 and 2 × 128 bytes, for 640 in total.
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
        /// Laid out as in NORBEMEX TABLE_MACHINE through lMachSerNumF3 at offset 100, though one
        /// field is spelled lMaintFactoryLeave here; the four single bytes after it occupy 102 to
        /// 105, so Reserved grows to 18 bytes to reach 124.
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

        public byte bSerialLockFlag0;
        public byte bSerialLockFlag1;
        public byte bSerialLockFlag2;

        public uint lMaintCount;                // 维护次数
        public uint lMaintFactoryLeave;         // 出工厂的维护次数

        public ushort lMachSerNumF3;
        public byte bSm80Flag;                  // Fuji的标记如果为1则为Fuji端子
        public byte bZoomMode;                  // 通过光标选取的模式
        /// <summary>
        /// bTouchSwitch is at offset 104 here but at 102 in the NORBEMEX layout, so the same field
        /// name maps to different bytes in the two records.
        /// </summary>
        public byte bTouchSwitch;
        public byte bFocMotAlterFlag;           // 聚焦电机改动后的标志

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 18)]
        public byte[] Reserved;

        public uint DataCrc;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TABLE_OPTION
    {
        /// <summary>
        /// The same 22 uint settings, 36 reserved bytes and DataCrc as NORBEMEX TABLE_OPTION, so a
        /// 128-byte buffer reads the same through either type.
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

    public enum change
    {
        /// <summary>
        /// A type separate from NORBEMEX change, with the same values: CAN_CHANGE is 0 and
        /// NO_CHANGE is 1.
        /// </summary>
        CAN_CHANGE,
        NO_CHANGE
    };
}
