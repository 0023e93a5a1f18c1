/*
 * Builds, once at class load, the row tables behind each parameter page. Every named row gets a
 * type code, a min and max, an optional list of display texts and a last flag, and ByteRows pads
 * each table with one-byte rows named like Reserved[0]. ParamTipText then turns each finished
 * table into an input-range text array of the same length, so entry i of a tip array describes
 * entry i of its table. The fields are static readonly and their initializers run top to bottom,
 * so each list sits above the tables that read it and the tip arrays sit last.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TALNEVO;

namespace WELSALOR
{
    /// <summary>
    /// Row tables of the parameter pages. Each table lists its rows in the order of the grid's
    /// Fill method (the fields' order in the struct), so row i of a grid is entry i here and line i
    /// of the page's language-file section. The lists come first: the tables below use them.
    /// </summary>
    public partial class frmMainWELSALOR : Form
    {
        // Fibre image views, stored 1-based (1 = X).
        private static readonly string[] str_XY = { "X", "Y", "X/Y" };
        // Arc image area; an unknown stored value shows entry 1.
        private static readonly string[] str_MP = { "X", "X/Y", "Y" };
        // Entry 0 is stored as 0xA5, entry 1 as 0xFF.
        private static readonly string[] str_Sm80 = { "Enable", "Disable" };
        // Entry 0 is stored as 0x5A, entry 1 as 0xFF.
        private static readonly string[] str_FocMotAlter = { "Altered", "Normal" };
        /// <summary>
        /// Static initializers run in textual order within this file, so every list must stay above
        /// the table that stores it. Declared lower, the list would still be null when
        /// Machine_Table is built, and ParamTipText's string.Join would throw on it during class
        /// initialization. Language is a type 9 row with range 0 to 7, one value per entry here.
        /// </summary>
        internal static readonly string[] str_Language = { "English", "Chinese", "Russian", "Spanish", "Portuguese", "French", "Turkish", "Korean" };

        /// <summary>
        /// Eight named rows followed by Reserved[0] to Reserved[91], 100 rows in all. 4294967295 is
        /// the largest 32-bit unsigned value, so ParamTipText shows each named row as 0~4294967295.
        /// </summary>
        private static readonly tabStruct[] UserInfo_Table = ByteRows(new tabStruct[]
        {
            new tabStruct("Total Arc Count", 3, 0, 4294967295, null, 0),
            new tabStruct("Current Arc Count", 3, 0, 4294967295, null, 0),
            new tabStruct("X Vertical Offset", 3, 0, 4294967295, null, 0),
            new tabStruct("Y Vertical Offset", 3, 0, 4294967295, null, 0),
            new tabStruct("X Horizontal Offset", 3, 0, 4294967295, null, 0),
            new tabStruct("Y Horizontal Offset", 3, 0, 4294967295, null, 0),
            new tabStruct("Splice Date", 3, 0, 4294967295, null, 0),
            new tabStruct("Splice Count", 3, 0, 4294967295, null, 0)
        }, "Reserved", 92);

        /// <summary>
        /// ByteRows is applied twice, inner call first: Default Days and Status, then KeyData[0] to
        /// KeyData[19], then Reserved[0] to Reserved[95], 118 rows in all. Swapping the two calls
        /// would put the Reserved rows before the key rows and shift every later row index.
        /// </summary>
        private static readonly tabStruct[] Encrypt_Table = ByteRows(ByteRows(new tabStruct[]
        {
            new tabStruct("Default Days", 3, 0, 4294967295, null, 0),
            new tabStruct("Status", 3, 0, 4294967295, null, 0)
        }, "KeyData", 20), "Reserved", 96);

        /// <summary>
        /// 18 named rows plus 52 reserved bytes give 70 rows. The three Arc cali rows differ from
        /// the rest in type or minimum; for example, Arc cali temp tips as -100~42949572.95 and Arc
        /// cali result as -10000~2147473647.
        /// </summary>
        private static readonly tabStruct[] Factory_System_Table = ByteRows(new tabStruct[]
        {
            new tabStruct("Monitor Led Bright", 3, 0, 4294967295, null, 0),
            new tabStruct("Lcd Brightness", 3, 0, 4294967295, null, 0),
            new tabStruct("X Elec Position", 3, 0, 4294967295, null, 0),
            new tabStruct("Y Elec Position", 3, 0, 4294967295, null, 0),
            new tabStruct("X Led Value", 3, 0, 4294967295, null, 0),
            new tabStruct("Y Led Value", 3, 0, 4294967295, null, 0),
            new tabStruct("X Brightness", 3, 0, 4294967295, null, 0),
            new tabStruct("Y Brightness", 3, 0, 4294967295, null, 0),
            new tabStruct("X Brightness Error", 3, 0, 4294967295, null, 0),
            new tabStruct("Y Brightness Error", 3, 0, 4294967295, null, 0),
            new tabStruct("Arc cali pressure", 6, 0, 429496729.5, null, 0),
            new tabStruct("Arc cali temp", 6, -100, 42949572.95, null, 0),
            new tabStruct("Arc cali result", 3, -10000, 2147473647, null, 0),
            new tabStruct("heater Middle low", 3, 0, 4294967295, null, 0),
            new tabStruct("heater Middle high", 3, 0, 4294967295, null, 0),
            new tabStruct("heater Border low", 3, 0, 4294967295, null, 0),
            new tabStruct("heater Border high", 3, 0, 4294967295, null, 0),
            new tabStruct("Camera Adjust Flag", 3, 0, 4294967295, null, 0)
        }, "Reserved", 52);

        /// <summary>
        /// Six clearances, then twelve coefficients, two per motor in the same L, R, X focus, Y
        /// focus, X aim, Y aim order as the clearances; with 52 reserved bytes that makes 70 rows.
        /// The coefficient rows are type 6 with a max of 42949672.95, which is 4294967295 / 100.
        /// </summary>
        private static readonly tabStruct[] Factory_Motor_Table = ByteRows(new tabStruct[]
        {
            new tabStruct("L Press Clearance", 3, 0, 4294967295, null, 0),
            new tabStruct("R Press Clearance", 3, 0, 4294967295, null, 0),
            new tabStruct("X Focus Clearance", 3, 0, 4294967295, null, 0),
            new tabStruct("Y Focus Clearance", 3, 0, 4294967295, null, 0),
            new tabStruct("X Aim Clearance", 3, 0, 4294967295, null, 0),
            new tabStruct("Y Aim Clearance", 3, 0, 4294967295, null, 0),
            new tabStruct("L press trans coef 1", 6, 0, 42949672.95, null, 0),
            new tabStruct("L press trans coef 2", 6, 0, 42949672.95, null, 0),
            new tabStruct("R press trans coef 1", 6, 0, 42949672.95, null, 0),
            new tabStruct("R press trans coef 2", 6, 0, 42949672.95, null, 0),
            new tabStruct("X focus trans coef 1", 6, 0, 42949672.95, null, 0),
            new tabStruct("X focus trans coef 2", 6, 0, 42949672.95, null, 0),
            new tabStruct("Y focus trans coef 1", 6, 0, 42949672.95, null, 0),
            new tabStruct("Y focus trans coef 2", 6, 0, 42949672.95, null, 0),
            new tabStruct("X aim trans coef 1", 6, 0, 42949672.95, null, 0),
            new tabStruct("X aim trans coef 2", 6, 0, 42949672.95, null, 0),
            new tabStruct("Y aim trans coef 1", 6, 0, 42949672.95, null, 0),
            new tabStruct("Y aim trans coef 2", 6, 0, 42949672.95, null, 0)
        }, "Reserved", 52);

        // Positions carry an offset of 10000; the focus limits are 16-bit halves, shown capped at
        // 6000 and -600.
        private static readonly tabStruct[] Factory_MotorDis_Table = ByteRows(new tabStruct[]
        {
            new tabStruct("L Press Home Pos", 3, -10000, 2147473647, null, 0),
            new tabStruct("R Press Home Pos", 3, -10000, 2147473647, null, 0),
            new tabStruct("X Focus Home Pos", 3, -10000, 2147473647, null, 0),
            new tabStruct("Y Focus Home Pos", 3, -10000, 2147473647, null, 0),
            new tabStruct("X Aim Home Pos", 3, -10000, 2147473647, null, 0),
            new tabStruct("Y Aim Home Pos", 3, -10000, 2147473647, null, 0),
            new tabStruct("L Press Max Dis", 3, 0, 4294957295, null, 0),
            new tabStruct("R Press Max Dis", 3, 0, 4294957295, null, 0),
            new tabStruct("X Focus Max Dis", 3, 0, 6000, null, 0),
            new tabStruct("Y Focus Max Dis", 3, 0, 6000, null, 0),
            new tabStruct("X Aim Max Dis", 3, 0, 4294957295, null, 0),
            new tabStruct("Y Aim Max Dis", 3, 0, 4294957295, null, 0),
            new tabStruct("L Press Min Dis", 3, -10000, 2147473647, null, 0),
            new tabStruct("R Press Min Dis", 3, -10000, 2147473647, null, 0),
            new tabStruct("X Focus Min Dis", 3, -600, 55535, null, 0),
            new tabStruct("Y Focus Min Dis", 3, -600, 55535, null, 0),
            new tabStruct("X Aim Min Dis", 3, -10000, 2147473647, null, 0),
            new tabStruct("Y Aim Min Dis", 3, -10000, 2147473647, null, 0)
        }, "Reserved", 52);

        // The 124 data bytes of camera table 0, then those of camera table 1.
        private static readonly tabStruct[] Factory_Camera_Table = ByteRows(ByteRows(new tabStruct[0], "Camera0 Para", 124), "Camera1 Para", 124);

        /// <summary>
        /// 13 on/off rows (type 8, 0 to 1), six view rows (type 10, 1 to 3 over str_XY) and three
        /// more on/off rows make 22, and Reserved[0] to Reserved[35] bring the total to 58. Every
        /// named row passes 1 as its last argument, the position ModeRow fills with its change
        /// flag; the padding rows pass 0.
        /// </summary>
        private static readonly tabStruct[] SpOption_Table = ByteRows(new tabStruct[]
        {
            new tabStruct("Auto Start", 8, 0, 1, null, 1),
            new tabStruct("Pause 1", 8, 0, 1, null, 1),
            new tabStruct("Pause 2", 8, 0, 1, null, 1),
            new tabStruct("Cleave Angle", 8, 0, 1, null, 1),
            new tabStruct("Axis Offset", 8, 0, 1, null, 1),
            new tabStruct("Ignore Cleave Err", 8, 0, 1, null, 1),
            new tabStruct("Ignore Angle Err", 8, 0, 1, null, 1),
            new tabStruct("Ignore Loss Err", 8, 0, 1, null, 1),
            new tabStruct("Ignore Bubble Err", 8, 0, 1, null, 1),
            new tabStruct("Ignore Fat Err", 8, 0, 1, null, 1),
            new tabStruct("Ignore Thin Err", 8, 0, 1, null, 1),
            new tabStruct("Arc Comp Press", 8, 0, 1, null, 1),
            new tabStruct("Arc Comp Temp", 8, 0, 1, null, 1),
            new tabStruct("Gap Set", 10, 1, 3, str_XY, 1),
            new tabStruct("Pause 3", 10, 1, 3, str_XY, 1),
            new tabStruct("Align", 10, 1, 3, str_XY, 1),
            new tabStruct("Pause 4", 10, 1, 3, str_XY, 1),
            new tabStruct("Arc", 10, 1, 3, str_XY, 1),
            new tabStruct("Estimate", 10, 1, 3, str_XY, 1),
            new tabStruct("Realign After Pause 2", 8, 0, 1, null, 1),
            new tabStruct("Cancel Data Storage", 8, 0, 1, null, 1),
            new tabStruct("Adjust Auto", 8, 0, 1, null, 1)
        }, "Reserved", 36);

        // Rows 15 and 16 are the language flags (btnLanguages_Click takes the row minus 15), rows
        // 20 and 21 the serial lock flags dgvMachine_CellValidated sets. Type 11 and 12 rows get
        // btnLanguage, type 13 rows DatePicker.
        private static readonly tabStruct[] Machine_Table = ByteRows(new tabStruct[]
        {
            new tabStruct("Buzzer Value", 8, 0, 1, null, 1),
            new tabStruct("Temperature Unit", 9, 0, 1, BeltarixUtils.str_TempUnit, 1),
            new tabStruct("Language", 9, 0, 7, str_Language, 1),
            new tabStruct("Monitor Position", 9, 0, 2, str_MP, 1),
            new tabStruct("Dust Check", 8, 0, 1, null, 1),
            new tabStruct("Password Lock", 8, 0, 1, null, 1),
            new tabStruct("Monitor Shutdown", 3, 0, 4294967295, null, 0),
            new tabStruct("Machine Shutdown", 3, 0, 4294967295, null, 0),
            new tabStruct("Kpad Light Shutdown", 3, 0, 4294967295, null, 0),
            new tabStruct("Password", 3, 0, 99999999, null, 0),
            new tabStruct("Auto Heater", 8, 0, 1, null, 1),
            new tabStruct("Electrode Caution", 3, 0, 4294967295, null, 0),
            new tabStruct("Electrode Warning", 3, 0, 4294967295, null, 0),
            new tabStruct("Last Maintenance", 13, 0, 0, null, 1),
            new tabStruct("First Maintenance", 13, 0, 0, null, 1),
            new tabStruct("Lang Flag 0", 11, 0, 4294967295, null, 1),
            new tabStruct("Lang Flag 1", 12, 0, 4294967295, null, 1),
            new tabStruct("Machine Serial Num", 7, 0, 11, null, 0),
            new tabStruct("Software Version", 3, 0, 99999999, null, 0),
            new tabStruct("Parameter Version", 3, 0, 99999999, null, 0),
            new tabStruct("SerialLockFlag0", 3, 0, 255, null, 1),
            new tabStruct("SerialLockFlag1", 3, 0, 255, null, 1),
            new tabStruct("SerialLockFlag2", 3, 0, 255, null, 0),
            new tabStruct("Maintain Count", 3, 0, 4294967295, null, 0),
            new tabStruct("MaintFactoryLeave", 13, 0, 0, null, 1),
            new tabStruct("Sm80 Flag", 9, 0, 1, str_Sm80, 1),
            new tabStruct("Zoom Mode", 8, 0, 1, null, 1),
            new tabStruct("Touch Switch", 8, 0, 1, null, 1),
            new tabStruct("FocMot Alter Flag", 9, 0, 1, str_FocMotAlter, 1)
        }, "Reserved", 18);

        /// <summary>
        /// The tip arrays must follow every table. ParamTipText reads tab.Length, so a tip array
        /// declared above its table would see null and throw during static initialization. Each tip
        /// array has the same length as its table.
        /// </summary>
        private static readonly string[] UserInfoTipText = ParamTipText(UserInfo_Table);
        private static readonly string[] EncryptTipText = ParamTipText(Encrypt_Table);
        private static readonly string[] FactSystemTipText = ParamTipText(Factory_System_Table);
        private static readonly string[] FactMotorTipText = ParamTipText(Factory_Motor_Table);
        private static readonly string[] FactMotorDisTipText = ParamTipText(Factory_MotorDis_Table);
        /// <summary>
        /// Every one of the camera table's 248 rows comes from ByteRows, so all its tips read
        /// 0~255.
        /// </summary>
        private static readonly string[] FactCameraTipText = ParamTipText(Factory_Camera_Table);
        private static readonly string[] OptionTipText = ParamTipText(SpOption_Table);
        /// <summary>
        /// In Machine_Table, the type 11 and 12 rows (15 and 16) fall to the default case and show
        /// 0~4294967295, while the three type 13 rows show year-month-day.
        /// </summary>
        private static readonly string[] MachineTipText = ParamTipText(Machine_Table);

        /// <summary>
        /// Appends count one-byte rows name[0] .. name[count - 1] (0 to 255) to head.
        /// </summary>
        private static tabStruct[] ByteRows(tabStruct[] head, string name, int count)
        {
            // Starting from a copy leaves the caller's head array unchanged, so a nested call
            // appends to the inner call's result and not to the original literal.
            List<tabStruct> rows = new List<tabStruct>(head);
            // A count of 0 appends nothing and returns a copy of head. For example, name
            // "Reserved" with count 3 appends Reserved[0], Reserved[1] and Reserved[2].
            for (int k = 0; k < count; k++)
            {
                // Each padding row is type 3 with range 0 to 255, no list and last argument 0, so
                // ParamTipText gives it 0~255.
                rows.Add(new tabStruct(name + "[" + k + "]", 3, 0, 255, null, 0));
            }
            return rows.ToArray();
        }

        /// <summary>
        /// The "Input range" text of each row: its items for on/off and list rows, the character
        /// limit for text, the date form for dates, min~max otherwise.
        /// </summary>
        private static string[] ParamTipText(tabStruct[] tab)
        {
            // One tip per row at the same index, so tip i can be looked up for row i directly.
            string[] tip = new string[tab.Length];
            for (int i = 0; i < tab.Length; i++)
            {
                // Only the type code chooses the text. Types 3, 6, 11 and 12 all take the default
                // case.
                switch (tab[i].type)
                {
                    // On text rows, max is the character count; for example, Machine Serial Num
                    // (max 11) gives "11 characters".
                    case 7:
                        tip[i] = tab[i].max + " characters";
                        break;
                    // On/off rows ignore min and max and always read "Off, On".
                    case 8:
                        tip[i] = "Off, On";
                        break;
                    // List rows show their entries comma-separated; for example, str_XY gives "X,
                    // Y, X/Y". The list must be non-null here, because string.Join throws
                    // ArgumentNullException on a null array.
                    case 9:
                    case 10:
                        tip[i] = string.Join(", ", tab[i].str);
                        break;
                    // Date rows carry 0 as min and max, so they get a fixed format text instead of
                    // a range.
                    case 13:
                        tip[i] = "year-month-day";
                        break;
                    // The doubles are concatenated with default formatting, so Password gives
                    // "0~99999999" and Arc cali pressure gives "0~429496729.5". The current
                    // culture sets the decimal mark.
                    default:
                        tip[i] = tab[i].min + "~" + tab[i].max;
                        break;
                }
            }
            return tip;
        }
    }
}
