/*
 * Moves the machine parameter block between a DataGridView and its fields, and builds a
 * special-temperature grid from a text file. FillMachineGrid walks the grid rows in step with
 * Machine_Table. Each entry's strFlag picks which field of p.MachineParameter is formatted into
 * cell 0, turning codes into display strings from arrays such as str_OnOff and packed dates into
 * year-month-day text. CheckMachineGrid runs the reverse pass over the same rows and table,
 * parsing each cell into pmSave.MachineParameter, and then recomputes DataCrc over the serialized
 * struct. LoadSpTempGrid rebuilds the special-temperature grid's rows from the lines between two
 * section markers in a file and can then hand off to FillSpTempGrid to fill its columns.
 */
using System;
using System.Threading;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Management;
using TALNEVO;
using System.Drawing.Imaging;

namespace WELSALOR
{
    public partial class frmMainWELSALOR : Form
    {

        #region parameter local file structure
        /// <summary>
        /// Row i is always described by Machine_Table[i], so the grid rows must be in table order
        /// and the table needs at least as many entries as the grid has rows, or tab[i] throws;
        /// this method has no catch. Only cell 0 of each row is written.
        /// </summary>
        private void FillMachineGrid(DataGridView Grid, ParameterModule p)
        {
            tabStruct[] tab = Machine_Table;
            uint val;

            for (int i = 0; i < Grid.Rows.Count; i++)
            {
                switch (tab[i].strFlag)
                {
                    case "Buzzer Value":
                        // Any nonzero volume shows as str_OnOff[1]. CheckMachineGrid writes back
                        // only 0 or 5, so a stored volume of 3 becomes 5 after a save.
                        Grid.Rows[i].Cells[0].Value = (p.MachineParameter.lSysBuzzerVol == 0) ? str_OnOff[0] : str_OnOff[1];
                        break;
                    case "Temperature Unit":
                        val = p.MachineParameter.lTempValueUnit;
                        // Out-of-range units fall back to index 0 instead of throwing on the array
                        // lookup. For example a stored 7 shows str_TempUnit[0].
                        if (val >= 2) val = 0;
                        Grid.Rows[i].Cells[0].Value = BeltarixUtils.str_TempUnit[val];
                        break;
                    case "Language":
                        val = p.MachineParameter.lCurLangType;
                        // An out-of-range language code shows the first entry instead of throwing
                        // on the array lookup.
                        if (val >= str_Language.Length) val = 0;
                        Grid.Rows[i].Cells[0].Value = str_Language[val];
                        break;
                    case "Monitor Position":
                        val = p.MachineParameter.lCurMonitorPos;
                        // Unlike the other lookups, an out-of-range monitor position falls back to
                        // index 1, not 0, so str_MP must hold at least two entries.
                        if (val >= str_MP.Length) val = 1;
                        Grid.Rows[i].Cells[0].Value = str_MP[val];
                        break;
                    case "Dust Check":
                        // Dust Check, Password Lock and Auto Heater store a raw index into
                        // str_OnOff, and values past its end show index 0.
                        val = p.MachineParameter.lOpenDustCheck;
                        if (val >= str_OnOff.Length) val = 0;
                        Grid.Rows[i].Cells[0].Value = str_OnOff[val];
                        break;
                    case "Password Lock":
                        val = p.MachineParameter.lOpenPasswordLock;
                        if (val >= str_OnOff.Length) val = 0;
                        Grid.Rows[i].Cells[0].Value = str_OnOff[val];
                        break;
                    case "Monitor Shutdown":
                        // The three shutdown values are shown as raw numbers and parsed back with
                        // Convert.ToUInt32.
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.lMonitorShutDown;
                        break;
                    case "Machine Shutdown":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.lMachineShutDown;
                        break;
                    case "Kpad Light Shutdown":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.lKeypadLightShutDown;
                        break;
                    case "Password":
                        // The password is shown through BcdToInt, and CheckMachineGrid saves it
                        // back through IntToBcd.
                        Grid.Rows[i].Cells[0].Value = BcdToInt(p.MachineParameter.lSysPassWord);
                        break;
                    case "Auto Heater":
                        val = p.MachineParameter.lAutoHeaterOn;
                        if (val >= str_OnOff.Length) val = 0;
                        Grid.Rows[i].Cells[0].Value = str_OnOff[val];
                        break;
                    case "Electrode Caution":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.lElecCautionCnt;
                        break;
                    case "Electrode Warning":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.lElecWarningCnt;
                        break;
                    case "Last Maintenance":
                        val = p.MachineParameter.lMaintLastClock;
                        // Last Maintenance is decoded by BeltarixUtils.Uint2DateTime, while First
                        // Maintenance and MaintFactoryLeave below unpack the bit fields by hand.
                        // Month and day are not zero-padded, so the text looks like 2024-3-7.
                        DateTime time = BeltarixUtils.Uint2DateTime(val);
                        Grid.Rows[i].Cells[0].Value = (time.Year.ToString() + "-" + time.Month.ToString() + "-" + time.Day.ToString());
                        break;
                    case "First Maintenance":
                        val = p.MachineParameter.lMaintFirstClock;
                        // The packed date keeps the year in bits 20-31, the month in bits 16-19
                        // and the day in bits 11-15. For example, 0x7E8A2800 gives year 0x7E8 =
                        // 2024, month 0xA = 10 and day 0x2800 >> 11 = 5, shown as 2024-10-5.
                        uint year=(val >>20) & 0x00000FFF;
                        uint month=(val >>16) & 0x0000000F;
                        uint day=(val >>11) & 0x0000001F;
                        // Zero fields fall back to year 1970, month 1 and day 1, so a value with
                        // all three fields empty shows 1970-1-1.
                        if (year ==0)
                            year = 1970;
                        if (month==0)
                            month = 1;
                        if (day ==0)
                            day = 1;
                        Grid.Rows[i].Cells[0].Value = (year.ToString() + "-" + month.ToString() + "-" + day.ToString());

                        break;
                    case "Lang Flag 0":
                        val = p.MachineParameter.lLangFlag0;
                        // Language flags are shown as lowercase hex with no prefix, and
                        // CheckMachineGrid parses them back with base 16.
                        Grid.Rows[i].Cells[0].Value = Convert.ToString(val, 16);
                        // The same hex text is also stored in the form field sLangurageFlag0 each
                        // time the grid is filled.
                        sLangurageFlag0 = Convert.ToString(val, 16);
                        break;
                    case "Lang Flag 1":
                        val = p.MachineParameter.lLangFlag1;
                        Grid.Rows[i].Cells[0].Value = Convert.ToString(val, 16);
                        break;

                    // CheckMachineGrid has no case for this row, so edits to the serial number are
                    // not written to pmSave.
                    case "Machine Serial Num":
                        // 0xFFFF in lMachSerNumF3 means no prefix, so "000" is used; otherwise the
                        // decoded prefix is padded to three digits. The main number is padded to
                        // eight digits, so a prefix of 12 and a number of 345 give 01200000345.
                        if (p.MachineParameter.lMachSerNumF3 == 0xFFFF)
                            Grid.Rows[i].Cells[0].Value = "000" + BcdToInt(p.MachineParameter.lMachSerNum).ToString().PadLeft(8, '0');
                        else
                            Grid.Rows[i].Cells[0].Value = BcdToInt(p.MachineParameter.lMachSerNumF3).ToString().PadLeft(3, '0') + BcdToInt(p.MachineParameter.lMachSerNum).ToString().PadLeft(8, '0');
                        break;
                    case "Software Version":
                        Grid.Rows[i].Cells[0].Value = BcdToInt(p.MachineParameter.lSoftVerNum);
                        break;
                    case "Parameter Version":
                        Grid.Rows[i].Cells[0].Value = BcdToInt(p.MachineParameter.lParaVerNum);
                        break;

                    // CheckMachineGrid only saves SerialLockFlag2, so edits to SerialLockFlag0 and
                    // SerialLockFlag1 are not written back.
                    case "SerialLockFlag0":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.bSerialLockFlag0;
                        break;
                    case "SerialLockFlag1":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.bSerialLockFlag1;
                        break;
                    case "SerialLockFlag2":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.bSerialLockFlag2;
                        break;

                    case "Maintain Count":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.lMaintCount;
                        break;
                    case "MaintFactoryLeave":
                        val = p.MachineParameter.lMaintFactoryLeave;
                        year=(val >>20) & 0x00000FFF;
                        month=(val >>16) & 0x0000000F;
                        day=(val >>11) & 0x0000001F;
                        if (year ==0)
                            year = 1970;
                        if (month==0)
                            month = 1;
                        if (day ==0)
                            day = 1;
                        Grid.Rows[i].Cells[0].Value = (year.ToString() + "-" + month.ToString() + "-" + day.ToString());
                        break;
                    case "Sm80 Flag":
                        // Only the exact byte 0xA5 maps to str_Sm80[0], and every other byte shows
                        // str_Sm80[1]. Saving writes 0xA5 or 0xFF, so a stored 0x00 becomes 0xFF.
                        val = (p.MachineParameter.bSm80Flag == 0xA5) ? 0 : (uint)1;
                        Grid.Rows[i].Cells[0].Value = str_Sm80[val];
                        break;
                    case "Zoom Mode":
                        val = p.MachineParameter.bZoomMode;
                        // Any nonzero byte shows as the second str_OnOff entry, and saving writes
                        // the index, so a stored 2 becomes 1.
                        if(val != 0) val = 1;
                        Grid.Rows[i].Cells[0].Value = str_OnOff[val];
                        break;
                    case "Touch Switch":
                        val = p.MachineParameter.bTouchSwitch;
                        if (val != 0) val = 1;
                        Grid.Rows[i].Cells[0].Value = str_OnOff[val];
                        break;
                    case "FocMot Alter Flag":
                        // This uses the same scheme as Sm80 Flag, with 0x5A as the only byte that
                        // selects str_FocMotAlter[0].
                        val = (p.MachineParameter.bFocMotAlterFlag == 0x5A) ? 0 : (uint)1;
                        Grid.Rows[i].Cells[0].Value = str_FocMotAlter[val];
                        break;
                    case "Reserved[0]":
                        // Each Reserved[n] row shows the byte at that fixed index of the Reserved
                        // array.
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[0];
                        break;
                    case "Reserved[1]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[1];
                        break;
                    case "Reserved[2]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[2];
                        break;
                    case "Reserved[3]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[3];
                        break;
                    case "Reserved[4]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[4];
                        break;
                    case "Reserved[5]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[5];
                        break;
                    case "Reserved[6]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[6];
                        break;
                    case "Reserved[7]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[7];
                        break;
                    case "Reserved[8]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[8];
                        break;
                    case "Reserved[9]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[9];
                        break;
                    case "Reserved[10]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[10];
                        break;
                    case "Reserved[11]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[11];
                        break;
                    case "Reserved[12]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[12];
                        break;
                    case "Reserved[13]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[13];
                        break;
                    case "Reserved[14]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[14];
                        break;
                    case "Reserved[15]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[15];
                        break;
                    case "Reserved[16]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[16];
                        break;
                    case "Reserved[17]":
                        Grid.Rows[i].Cells[0].Value = p.MachineParameter.Reserved[17];
                        break;
                    default:
                        // A strFlag with no case gets an empty cell.
                        Grid.Rows[i].Cells[0].Value = "";
                        break;
                }
            }
        }

        /// <summary>
        /// Parses every row's cell 0 into pmSave.MachineParameter, not into p, using the same
        /// row-to-Machine_Table pairing as FillMachineGrid, and then refreshes DataCrc. It returns
        /// 0 on success and -1 after a message. Because all rows run inside one try block, the rows
        /// before a failing one have already changed pmSave when -1 is returned.
        /// </summary>
        private int CheckMachineGrid(DataGridView Grid, ParameterModule p)
        {
            tabStruct[] tab = Machine_Table;
            string str;
            uint val;
            uint year, month, day;
            try
            {
                for (int i = 0; i < Grid.Rows.Count; i++)
                {
                    // A null cell value throws here and is reported as wrong input, like any parse
                    // error.
                    str = Grid.Rows[i].Cells[0].Value.ToString();
                    switch (tab[i].strFlag)
                    {
                        case "Buzzer Value":
                            // Only the exact str_OnOff[0] text means off; any other text sets the
                            // volume to 5.
                            pmSave.MachineParameter.lSysBuzzerVol = (uint)((str == str_OnOff[0]) ? 0 : 5);
                            break;
                        case "Temperature Unit":
                            // Each text choice is found by a linear search of its string array and
                            // stored as its index. Text that matches no entry leaves the field at
                            // its previous value.
                            for (val = 0; val < BeltarixUtils.str_TempUnit.Length; val++)
                            {
                                if (str == BeltarixUtils.str_TempUnit[val])
                                {
                                    pmSave.MachineParameter.lTempValueUnit = val;
                                    break;
                                }
                            }
                            break;
                        case "Language":
                            for (val = 0; val < str_Language.Length; val++)
                            {
                                if (str == str_Language[val])
                                {
                                    pmSave.MachineParameter.lCurLangType = val;
                                    break;
                                }
                            }
                            break;
                        case "Monitor Position":
                            for (val = 0; val < str_MP.Length; val++)
                            {
                                if (str == str_MP[val])
                                {
                                    pmSave.MachineParameter.lCurMonitorPos = val;
                                    break;
                                }
                            }
                            break;
                        case "Dust Check":
                            for (val = 0; val < str_OnOff.Length; val++)
                            {
                                if (str == str_OnOff[val])
                                {
                                    pmSave.MachineParameter.lOpenDustCheck = val;
                                    break;
                                }
                            }
                            break;
                        case "Password Lock":
                            for (val = 0; val < str_OnOff.Length; val++)
                            {
                                if (str == str_OnOff[val])
                                {
                                    pmSave.MachineParameter.lOpenPasswordLock = val;
                                    break;
                                }
                            }
                            break;
                        case "Monitor Shutdown":
                            // Convert.ToUInt32 throws on empty, negative, non-numeric or
                            // over-range text, and the catch below handles it.
                            pmSave.MachineParameter.lMonitorShutDown = Convert.ToUInt32(str);
                            break;
                        case "Machine Shutdown":
                            pmSave.MachineParameter.lMachineShutDown = Convert.ToUInt32(str);
                            break;
                        case "Kpad Light Shutdown":
                            pmSave.MachineParameter.lKeypadLightShutDown = Convert.ToUInt32(str);
                            break;
                        case "Password":
                            // The typed number is converted back to BCD form through IntToBcd
                            // before it is stored.
                            pmSave.MachineParameter.lSysPassWord = IntToBcd(Convert.ToUInt32(str));
                            break;
                        case "Auto Heater":
                            for (val = 0; val < str_OnOff.Length; val++)
                            {
                                if (str == str_OnOff[val])
                                {
                                    pmSave.MachineParameter.lAutoHeaterOn = val;
                                    break;
                                }
                            }
                            break;
                        case "Electrode Caution":
                            pmSave.MachineParameter.lElecCautionCnt = Convert.ToUInt32(str);
                            break;
                        case "Electrode Warning":
                            pmSave.MachineParameter.lElecWarningCnt = Convert.ToUInt32(str);
                            break;
                        case "Last Maintenance":
                            // The cell must hold year, month and day separated by '-'. Fewer than
                            // three parts throws IndexOutOfRangeException, which is reported as
                            // wrong input.
                            string[] lastDate = str.Split('-');
                            year = Convert.ToUInt32(lastDate[0]);
                            month = Convert.ToUInt32(lastDate[1]);
                            day = Convert.ToUInt32(lastDate[2]);
                            val = pmSave.MachineParameter.lMaintLastClock;
                            // Keeping the low 11 bits preserves whatever the stored value holds
                            // below the day field, while the date fields above are replaced.
                            // Oversized parts are cut by the masks, so month 17 is stored as 1,
                            // and 2024-10-5 ORs in 0x7E8A2800.
                            val &= 0x000007FF;
                            val |= (year & 0x00000FFF) << 20 | (month & 0x0000000F) << 16 | (day & 0x0000001F) << 11;
                            pmSave.MachineParameter.lMaintLastClock = val;
                            // When BeltarixUtils.lastTime is nonzero and differs from the edited
                            // value, it overrides the user's date and the grid is refreshed to
                            // show it.
                            if (pmSave.MachineParameter.lMaintLastClock != BeltarixUtils.lastTime
                                && BeltarixUtils.lastTime != 0)
                            {
                                pmSave.MachineParameter.lMaintLastClock = BeltarixUtils.lastTime;
                                DateTime time = BeltarixUtils.Uint2DateTime(BeltarixUtils.lastTime);
                                Grid.Rows[i].Cells[0].Value = (time.Year.ToString() + "-" + time.Month.ToString() + "-" + time.Day.ToString());
                            }
                            break;
                        case "First Maintenance":
                            string[] firstDate = str.Split('-');
                            year = Convert.ToUInt32(firstDate[0]);
                            month = Convert.ToUInt32(firstDate[1]);
                            day = Convert.ToUInt32(firstDate[2]);
                            // This uses the same packing as Last Maintenance, without the lastTime
                            // override.
                            val = pmSave.MachineParameter.lMaintFirstClock;
                            val &= 0x000007FF;
                            val |= (year & 0x00000FFF) << 20 | (month & 0x0000000F) << 16 | (day & 0x0000001F) << 11;
                            pmSave.MachineParameter.lMaintFirstClock = val;
                            break;
                        case "Lang Flag 0":
                            // The text is parsed as base 16, matching the hex form that
                            // FillMachineGrid shows.
                            pmSave.MachineParameter.lLangFlag0 = Convert.ToUInt32(str, 16);
                            break;
                        case "Lang Flag 1":
                            pmSave.MachineParameter.lLangFlag1 = Convert.ToUInt32(str, 16);
                            break;

                        case "Software Version":
                            pmSave.MachineParameter.lSoftVerNum = IntToBcd(Convert.ToUInt32(str));
                            break;
                        case "Parameter Version":
                            pmSave.MachineParameter.lParaVerNum = IntToBcd(Convert.ToUInt32(str));
                            break;

                        case "SerialLockFlag2":
                            // Convert.ToByte rejects values above 255, which ends the whole pass
                            // with -1.
                            pmSave.MachineParameter.bSerialLockFlag2 = Convert.ToByte(str);
                            break;
                       
                        case "Maintain Count":
                            pmSave.MachineParameter.lMaintCount = Convert.ToUInt32(str);
                            break;
                        case "MaintFactoryLeave":
                            string[] leaveDate = str.Split('-');
                            year = Convert.ToUInt32(leaveDate[0]);
                            month = Convert.ToUInt32(leaveDate[1]);
                            day = Convert.ToUInt32(leaveDate[2]);
                            val = pmSave.MachineParameter.lMaintFactoryLeave;
                            val &= 0x000007FF;
                            val |= (year & 0x00000FFF) << 20 | (month & 0x0000000F) << 16 | (day & 0x0000001F) << 11;
                            pmSave.MachineParameter.lMaintFactoryLeave = val;
                            break;
                        case "Sm80 Flag":
                            for (val = 0; val < str_Sm80.Length; val++) 
                            {
                                if (str == str_Sm80[val])
                                {
                                    // Index 0 stores the 0xA5 marker and the other match stores
                                    // 0xFF, the inverse of the mapping in FillMachineGrid.
                                    if(val == 0)
                                        pmSave.MachineParameter.bSm80Flag = 0xA5;
                                    else
                                        pmSave.MachineParameter.bSm80Flag = 0xff;
                                    break;
                                }
                            }
                            break;
                        case "Zoom Mode":
                            for(val = 0;val < str_OnOff.Length; val++)
                            {
                                if(str == str_OnOff[val])
                                {
                                    // The matched index is stored as a byte, so the first and
                                    // second str_OnOff entries become 0 and 1.
                                    pmSave.MachineParameter.bZoomMode = (byte)val;
                                    break;
                                }
                            }
                            break;
                        case "Touch Switch":
                            for(val = 0;val < str_OnOff.Length; val++)
                            {
                                if(str == str_OnOff[val])
                                {
                                    pmSave.MachineParameter.bTouchSwitch = (byte)val;
                                    break;
                                }
                            }
                            break;
                        case "FocMot Alter Flag":
                            for (val = 0; val < str_FocMotAlter.Length; val++) 
                            {
                                if (str == str_FocMotAlter[val])
                                {
                                    if(val == 0)
                                        pmSave.MachineParameter.bFocMotAlterFlag = 0x5A;
                                    else
                                        pmSave.MachineParameter.bFocMotAlterFlag = 0xff;
                                    break;
                                }
                            }
                            break;
                        case "Reserved[0]":
                            // Each Reserved cell must parse to a value from 0 to 255.
                            pmSave.MachineParameter.Reserved[0] = Convert.ToByte(str);
                            break;
                        case "Reserved[1]":
                            pmSave.MachineParameter.Reserved[1] = Convert.ToByte(str);
                            break;
                        case "Reserved[2]":
                            pmSave.MachineParameter.Reserved[2] = Convert.ToByte(str);
                            break;
                        case "Reserved[3]":
                            pmSave.MachineParameter.Reserved[3] = Convert.ToByte(str);
                            break;
                        case "Reserved[4]":
                            pmSave.MachineParameter.Reserved[4] = Convert.ToByte(str);
                            break;
                        case "Reserved[5]":
                            pmSave.MachineParameter.Reserved[5] = Convert.ToByte(str);
                            break;
                        case "Reserved[6]":
                            pmSave.MachineParameter.Reserved[6] = Convert.ToByte(str);
                            break;
                        case "Reserved[7]":
                            pmSave.MachineParameter.Reserved[7] = Convert.ToByte(str);
                            break;
                        case "Reserved[8]":
                            pmSave.MachineParameter.Reserved[8] = Convert.ToByte(str);
                            break;
                        case "Reserved[9]":
                            pmSave.MachineParameter.Reserved[9] = Convert.ToByte(str);
                            break;
                        case "Reserved[10]":
                            pmSave.MachineParameter.Reserved[10] = Convert.ToByte(str);
                            break;
                        case "Reserved[11]":
                            pmSave.MachineParameter.Reserved[11] = Convert.ToByte(str);
                            break;
                        case "Reserved[12]":
                            pmSave.MachineParameter.Reserved[12] = Convert.ToByte(str);
                            break;
                        case "Reserved[13]":
                            pmSave.MachineParameter.Reserved[13] = Convert.ToByte(str);
                            break;
                        case "Reserved[14]":
                            pmSave.MachineParameter.Reserved[14] = Convert.ToByte(str);
                            break;
                        case "Reserved[15]":
                            pmSave.MachineParameter.Reserved[15] = Convert.ToByte(str);
                            break;
                        case "Reserved[16]":
                            pmSave.MachineParameter.Reserved[16] = Convert.ToByte(str);
                            break;
                        case "Reserved[17]":
                            pmSave.MachineParameter.Reserved[17] = Convert.ToByte(str);
                            break;
                        // Rows without a case are left out of pmSave.
                        default: break;
                    }
                }
            }
            catch
            {
                ShowMsg("Input wrong, click to show the input range");
                return -1;
            }
            try
            {
                // The CRC is computed only after every field has been set. It covers the first 124
                // bytes of the struct as serialized by StructToBytes, so any change to
                // pmSave.MachineParameter after this point is not reflected in DataCrc.
                byte[] byteTemp = BeltarixUtils.StructToBytes(pmSave.MachineParameter);
                pmSave.MachineParameter.DataCrc = crc32c(byteTemp, 124);
            }
            catch
            {
                // A serialization or CRC failure returns -1 with its own message, and the edited
                // fields stay in pmSave.
                ShowMsg("Data validation error");
                return -1;
            }
            return 0;
        }
        #endregion

        #region special temp parameter
        /// <summary>
        /// Rebuilds the grid's rows from langFile: each line strictly between [SpTemp_Menu] and
        /// [SpTemp_Menu_End] becomes one row whose header shows that line. For example, the lines
        /// [SpTemp_Menu], A, B, [SpTemp_Menu_End] give two rows headed A and B. Without the start
        /// marker no rows are added, and without the end marker reading runs to the end of the
        /// file. It returns -1 after a message if the file cannot be read, and 0 otherwise.
        /// </summary>
        private int LoadSpTempGrid(DataGridView Grid, ParameterModule p, string langFile, bool bLoadData)
        {
            String line;
            FileStream fs = null;
            StreamReader sr = null;
            // Rows are cleared before the file is opened, so a failed read leaves the grid empty.
            Grid.Rows.Clear();
            try
            {
                fs = new FileStream(langFile, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
                line = sr.ReadLine();
                int start = 0;
                int row = 0;
                while (line != null)
                {
                    if (line == "[SpTemp_Menu_End]")
                        break;
                    // start is tested before the marker check, so the [SpTemp_Menu] line itself
                    // never becomes a row.
                    if (start == 1)
                    {
                        Grid.Rows.Add();
                        Grid.Rows[row].HeaderCell.Value = line;
                        row++;
                    }
                    if (line == "[SpTemp_Menu]")
                        start = 1;
                    line = sr.ReadLine();
                }
            }
            catch
            {
                ShowMsg("Open file error");
                return -1;
            }
            finally
            {
                // The finally block closes the reader and the stream whether the read succeeded or
                // failed.
                if (sr != null) sr.Close();
                if (fs != null) fs.Close();
            }
            // Data is filled only when bLoadData asks for it, and only after the rows have been
            // rebuilt from the file.
            if (bLoadData)
                FillSpTempGrid(Grid, p);
            return 0;
        }

        /// <summary>
        /// Calls FillSpTempCol once for each column index from 0 to SP_TEMP_MAX_COL - 1.
        /// </summary>
        private void FillSpTempGrid(DataGridView Grid, ParameterModule p)
        {
            for (int i = 0; i < SP_TEMP_MAX_COL; i++)
            {
                FillSpTempCol(Grid, p, i);
            }
        }
        #endregion
    }
}
