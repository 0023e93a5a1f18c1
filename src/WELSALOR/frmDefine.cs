namespace WELSALOR
{
    /// <summary>
    /// Results of the grid, file and port methods. Callers of SaveParFile read a non-zero result
    /// as "grid number + 1", so MSG_RETURN stays within 1 to 13.
    /// </summary>
    public enum MsgIndex
    {
        MSG_OK = 0,
        MSG_RETURN = 1
    }

    /// <summary>
    /// The grid numbers of m_pGrid, in GridList order.
    /// </summary>
    public enum MenuIndex
    {
        MENU_SPMODE = 0,
        MENU_HTMODE,
        MENU_RECORD,
        MENU_USERINFO,
        MENU_ENCRYPT,
        MENU_FACTSYSTEM,
        MENU_FACTMOTOR,
        MENU_FACTMOTORDIS,
        MENU_FACTCAMERA,
        MENU_SPOPTION,
        MENU_MACHINE,
        MENU_SPTEMP,
        MENU_HTTEMP
    }

    /// <summary>
    /// Grid number + 1 of the grids SaveGrid checks.
    /// </summary>
    public enum ErrorCodeParGrid
    {
        PARATYPE_SPMODE = 1,
        PARATYPE_HTMODE = 2,
        PARATYPE_SPTEMP = 12,
        PARATYPE_HTTEMP = 13
    }

    public enum ShowMessage
    {
        MB_OK = 1
    }

    public enum curGridView
    {
        SpliceModeGrid = 0,
        HeaterModeGrid = 1
    }

    /// <summary>
    /// Operators and technicians see the basic mode rows, the other two the extended ones.
    /// </summary>
    public enum UserType
    {
        U_Operator = 0,
        U_Lorlevan = 1,
        U_Super = 2,
        U_Technician = 3
    }

    /// <summary>
    /// Edit codes of the mode tables, apart from the on/off (8) and list (9) codes.
    /// </summary>
    public enum EditType
    {
        DIS_ALPHA = 1,
        DIS_HEX = 2,
        INC_ALPHA = 3,
        INC_FLOAT = 4
    }

    /// <summary>
    /// One grid row: its key, edit code, range (a text row's max is its character limit), list
    /// items and whether the key filter blocks the row (change 1).
    /// </summary>
    public struct tabStruct
    {
        public string strFlag;
        public int type;
        public double min;
        public double max;
        public string[] str;
        public int change;

        public tabStruct(string strFlag, int type, double min, double max, string[] str, int change)
        {
            this.strFlag = strFlag;
            this.type = type;
            this.min = min;
            this.max = max;
            this.str = str;
            this.change = change;
        }
    }
}
