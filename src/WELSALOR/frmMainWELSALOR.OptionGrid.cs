/*
 * Builds and reads WinForms grids for two parameter sets: splice options and machine settings.
 * Each load method clears its grid and adds one row per line found between a section's start and
 * end markers in a UTF-8 language file, using the line as the row header. It can then fill the
 * value cells from a ParameterModule. FillOptionGrid and CheckOptionGrid pair each grid row with
 * the SpOption_Table entry at the same index: the first turns stored numbers into display text,
 * and the second turns the cell text back into numbers in pmSave and then recomputes its DataCrc.
 * A grid must be loaded before it is filled or checked, and its row order must match the table.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace WELSALOR
{
    public partial class frmMainWELSALOR : Form
    {
        //---------------------------Spice option parameter---------------------
        private int LoadOptionGrid(DataGridView Grid, ParameterModule p, string langFile, bool bLoadData)
        {
            // Clearing comes first, so earlier rows are gone even if the file then fails to open;
            // on a -1 return the grid is left empty or partly built, never stale. The method
            // returns 0 on success and -1 after showing a message when opening or reading fails.
            Grid.Rows.Clear();
            // Both are declared outside the try so the finally block can close whichever was
            // created; if the FileStream constructor throws, both stay null and nothing is closed.
            FileStream fp = null;
            StreamReader sr = null;
            try
            {
                fp = new FileStream(langFile, FileMode.Open, FileAccess.Read);
                // Each line read through this reader becomes a row header exactly as decoded, so
                // the language file's text is what the user sees beside each value.
                sr = new StreamReader(fp, System.Text.Encoding.GetEncoding("utf-8"));
                string str = sr.ReadLine();
                // iFlag changes from 0 to 1 once the start marker is seen. j counts the rows added
                // and is also the index of the next new row, which holds because the grid was just
                // cleared and rows are only appended.
                int iFlag = 0;
                int j = 0;
                while (str != null)
                {
                    // The end marker is tested first so it never becomes a row; if it appears
                    // before the start marker, reading stops with no rows added.
                    if (str == "[Table_SpOption_End]")
                    {
                        break;
                    }
                    // The flag is tested before the start-marker check below, so the marker line
                    // itself is skipped and only the lines after it are added. Example: the lines
                    // "[Table_SpOption]", "Auto Start", "Pause 1", "[Table_SpOption_End]" give two
                    // rows headed "Auto Start" and "Pause 1". A blank line inside the section also
                    // becomes a row, with an empty header.
                    if (iFlag == 1)
                    {
                        Grid.Rows.Add();
                        Grid.Rows[j].HeaderCell.Value = str;
                        // Rows.Add() appends at the end, so after the add the new row is at index
                        // j.
                        j++;
                    }
                    if (str == "[Table_SpOption]")
                        iFlag = 1;
                    // If the file has no end marker, ReadLine returns null at end of file and
                    // every line after the start marker has been added; if there is no start
                    // marker, the grid stays empty.
                    str = sr.ReadLine();
                }
            }
            catch
            {
                // Any exception from opening or reading lands here, including one raised partway
                // through the file; rows added before it stay in the grid.
                ShowMsg("Open file error");
                return -1;
            }
            finally
            {
                // This runs on both the success path and the early error return, so the file is
                // closed even when the catch returns -1.
                if (sr != null)
                    sr.Close();
                if (fp != null)
                    fp.Close();
            }

            // Filling happens only after the file is closed and only on success; with bLoadData
            // false the grid has headers and empty value cells.
            if (bLoadData)
                FillOptionGrid(Grid, p);

            return 0;
        }
        private void FillOptionGrid(DataGridView Grid, ParameterModule p)
        {
            // Row i is paired with SpOption_Table[i] only by position. The header text is never
            // read; the table's strFlag decides which field is shown. The language file's section
            // must therefore list its rows in table order and must not hold more rows than the
            // table has entries, or t[i] throws IndexOutOfRangeException.
            tabStruct[] t = SpOption_Table;
            uint value;
            for (int i = 0; i < Grid.Rows.Count; i++)
            {
                // Each strFlag selects one field of p.SpliceOptionParameter, and the Reserved
                // entries read the element with the same index. Every case here has a matching
                // case in CheckOptionGrid that writes the same field, so a new option has to be
                // added to both switches.
                switch (t[i].strFlag)
                {
                    case "Auto Start":
                        value = p.SpliceOptionParameter.lEnableAutoStart;
                        break;
                    case "Pause 1":
                        value = p.SpliceOptionParameter.lEnablePauseOne;
                        break;
                    case "Pause 2":
                        value = p.SpliceOptionParameter.lEnablePauseTwo;
                        break;
                    case "Cleave Angle":
                        value = p.SpliceOptionParameter.lDispCleaveAngle;
                        break;
                    case "Axis Offset":
                        value = p.SpliceOptionParameter.lDispAxisOffset;
                        break;
                    case "Ignore Cleave Err":
                        value = p.SpliceOptionParameter.lIgnoreCleaveErr;
                        break;
                    case "Ignore Angle Err":
                        value = p.SpliceOptionParameter.lIgnoreAngleErr;
                        break;
                    case "Ignore Loss Err":
                        value = p.SpliceOptionParameter.lIgnoreLossErr;
                        break;
                    case "Ignore Bubble Err":
                        value = p.SpliceOptionParameter.lIgnoreBubbleErr;
                        break;
                    case "Ignore Fat Err":
                        value = p.SpliceOptionParameter.lIgnoreFatErr;
                        break;
                    case "Ignore Thin Err":
                        value = p.SpliceOptionParameter.lIgnoreThinErr;
                        break;
                    case "Arc Comp Press":
                        value = p.SpliceOptionParameter.lArcCompPress;
                        break;
                    case "Arc Comp Temp":
                        value = p.SpliceOptionParameter.lArcCompTemp;
                        break;
                    case "Gap Set":
                        value = p.SpliceOptionParameter.lFbrImgGap;
                        break;
                    case "Pause 3":
                        value = p.SpliceOptionParameter.lFbrImgOne;
                        break;
                    case "Align":
                        value = p.SpliceOptionParameter.lFbrImgAlign;
                        break;
                    case "Pause 4":
                        value = p.SpliceOptionParameter.lFbrImgTwo;
                        break;
                    case "Arc":
                        value = p.SpliceOptionParameter.lFbrImgArc;
                        break;
                    case "Estimate":
                        value = p.SpliceOptionParameter.lFbrImgEst;
                        break;
                    case "Realign After Pause 2":
                        value = p.SpliceOptionParameter.lOthPauseRealign;
                        break;
                    case "Cancel Data Storage":
                        value = p.SpliceOptionParameter.lRecStorDis;
                        break;
                    case "Adjust Auto":
                        value = p.SpliceOptionParameter.lAdjustAutoAim;
                        break;
                    case "Reserved[0]":
                        value = p.SpliceOptionParameter.Reserved[0];
                        break;
                    case "Reserved[1]":
                        value = p.SpliceOptionParameter.Reserved[1];
                        break;
                    case "Reserved[2]":
                        value = p.SpliceOptionParameter.Reserved[2];
                        break;
                    case "Reserved[3]":
                        value = p.SpliceOptionParameter.Reserved[3];
                        break;
                    case "Reserved[4]":
                        value = p.SpliceOptionParameter.Reserved[4];
                        break;
                    case "Reserved[5]":
                        value = p.SpliceOptionParameter.Reserved[5];
                        break;
                    case "Reserved[6]":
                        value = p.SpliceOptionParameter.Reserved[6];
                        break;
                    case "Reserved[7]":
                        value = p.SpliceOptionParameter.Reserved[7];
                        break;
                    case "Reserved[8]":
                        value = p.SpliceOptionParameter.Reserved[8];
                        break;
                    case "Reserved[9]":
                        value = p.SpliceOptionParameter.Reserved[9];
                        break;
                    case "Reserved[10]":
                        value = p.SpliceOptionParameter.Reserved[10];
                        break;
                    case "Reserved[11]":
                        value = p.SpliceOptionParameter.Reserved[11];
                        break;
                    case "Reserved[12]":
                        value = p.SpliceOptionParameter.Reserved[12];
                        break;
                    case "Reserved[13]":
                        value = p.SpliceOptionParameter.Reserved[13];
                        break;
                    case "Reserved[14]":
                        value = p.SpliceOptionParameter.Reserved[14];
                        break;
                    case "Reserved[15]":
                        value = p.SpliceOptionParameter.Reserved[15];
                        break;
                    case "Reserved[16]":
                        value = p.SpliceOptionParameter.Reserved[16];
                        break;
                    case "Reserved[17]":
                        value = p.SpliceOptionParameter.Reserved[17];
                        break;
                    case "Reserved[18]":
                        value = p.SpliceOptionParameter.Reserved[18];
                        break;
                    case "Reserved[19]":
                        value = p.SpliceOptionParameter.Reserved[19];
                        break;
                    case "Reserved[20]":
                        value = p.SpliceOptionParameter.Reserved[20];
                        break;
                    case "Reserved[21]":
                        value = p.SpliceOptionParameter.Reserved[21];
                        break;
                    case "Reserved[22]":
                        value = p.SpliceOptionParameter.Reserved[22];
                        break;
                    case "Reserved[23]":
                        value = p.SpliceOptionParameter.Reserved[23];
                        break;
                    case "Reserved[24]":
                        value = p.SpliceOptionParameter.Reserved[24];
                        break;
                    case "Reserved[25]":
                        value = p.SpliceOptionParameter.Reserved[25];
                        break;
                    case "Reserved[26]":
                        value = p.SpliceOptionParameter.Reserved[26];
                        break;
                    case "Reserved[27]":
                        value = p.SpliceOptionParameter.Reserved[27];
                        break;
                    case "Reserved[28]":
                        value = p.SpliceOptionParameter.Reserved[28];
                        break;
                    case "Reserved[29]":
                        value = p.SpliceOptionParameter.Reserved[29];
                        break;
                    case "Reserved[30]":
                        value = p.SpliceOptionParameter.Reserved[30];
                        break;
                    case "Reserved[31]":
                        value = p.SpliceOptionParameter.Reserved[31];
                        break;
                    case "Reserved[32]":
                        value = p.SpliceOptionParameter.Reserved[32];
                        break;
                    case "Reserved[33]":
                        value = p.SpliceOptionParameter.Reserved[33];
                        break;
                    case "Reserved[34]":
                        value = p.SpliceOptionParameter.Reserved[34];
                        break;
                    case "Reserved[35]":
                        value = p.SpliceOptionParameter.Reserved[35];
                        break;
                    default:
                        // A strFlag with no case is read as 0, which then shows as the first
                        // on/off or X/Y string, or as 0 in a numeric row.
                        value = 0;
                        break;
                }

                // The table's type code picks the display: 8 as an on/off string, 10 as an X/Y
                // string, 3 as the raw number, and any other type as an empty cell.
                if (t[i].type == 8)    //On Off 
                {
                    // Only 0 and 1 pass, as indexes into str_OnOff; any other stored value, for
                    // example 7, is shown as str_OnOff[0].
                    if (value < 0 || value > 1)
                        value = 0;
                    // The cell gets the display string, not the number, and CheckOptionGrid turns
                    // it back into an index by matching the string exactly.
                    Grid.Rows[i].Cells[0].Value = str_OnOff[value];
                }
                else if (t[i].type == 10)  //X/Y
                {
                    // X/Y values are stored 1-based, so a stored 1 shows str_XY[0] and a stored 2
                    // shows str_XY[1]. A stored 0 wraps the unsigned value to uint.MaxValue in the
                    // default unchecked context, fails the length test and is shown as str_XY[0].
                    value--;
                    if (value < 0 || value >= str_XY.Length)
                        value = 0;
                    Grid.Rows[i].Cells[0].Value = str_XY[value];
                }
                else if (t[i].type == 3)  //数值
                {
                    // Numeric rows hold the number itself, which CheckOptionGrid later reads back
                    // through ToString.
                    Grid.Rows[i].Cells[0].Value = value;
                }
                else
                    Grid.Rows[i].Cells[0].Value = "";
            }
        }

        /// <summary>
        /// Reads the first cell of each row back into pmSave.SpliceOptionParameter, the reverse of
        /// FillOptionGrid, and then refreshes its DataCrc. The writes go to pmSave, not to the p
        /// argument. It returns 0 on success, or -1 after a message if any cell cannot be read or
        /// converted or the CRC step fails. Rows handled before a failure keep the values already
        /// written into pmSave.
        /// </summary>
        private int CheckOptionGrid(DataGridView Grid, ParameterModule p)
        {
            tabStruct[] t = SpOption_Table;
            string str;
            uint value = 5;
            try
            {
                for (int i = 0; i < Grid.Rows.Count; i++)
                {
                    // A cell whose Value is null throws here, which ends the whole check through
                    // the catch below with -1.
                    str = Grid.Rows[i].Cells[0].Value.ToString();
                    // Resetting value for each row stops a match from the previous row from
                    // carrying over into this one.
                    value = 5;
                    // Only types 8 and 10 turn text into a number here; for any other type value
                    // stays 5, and the second switch decides what is stored.
                    switch (t[i].type)
                    {
                        case 8:    //On Off 
                            // Matching is exact and case-sensitive against the same strings
                            // FillOptionGrid writes, so the index found is the stored value; for
                            // example, the text of str_OnOff[1] gives 1.
                            for (uint j = 0; j < str_OnOff.Length; j++)
                            {
                                if (str == str_OnOff[j])
                                {
                                    value = j;
                                    break;
                                }
                            }
                            // This guard depends on value being outside the valid range whenever
                            // nothing matched. The value of 5 set for each row serves that purpose.
                            if (value >= str_OnOff.Length)
                                value = 0;
                            break;
                        case 10:  //X/Y
                            for (uint j = 0; j < str_XY.Length; j++)
                            {
                                if (str == str_XY[j])
                                {
                                    // The +1 reverses the decrement in FillOptionGrid, so the text
                                    // of str_XY[0] is stored as 1 and the text of str_XY[1] as 2.
                                    value = j + 1;
                                    break;
                                }
                            }
                            // A match gives at most str_XY.Length and passes. With no match, value
                            // is still 5, and when str_XY has fewer than 5 entries this test
                            // replaces it with 1, the first X/Y choice.
                            if (value > str_XY.Length)
                                value = 1;
                            break;
                    }

                    // Named options take the converted value, while the Reserved entries ignore it
                    // and parse the cell text directly.
                    switch (t[i].strFlag)
                    {
                        case "Auto Start":
                            pmSave.SpliceOptionParameter.lEnableAutoStart = value;
                            break;
                        case "Pause 1":
                            pmSave.SpliceOptionParameter.lEnablePauseOne = value;
                            break;
                        case "Pause 2":
                            pmSave.SpliceOptionParameter.lEnablePauseTwo = value;
                            break;
                        case "Cleave Angle":
                            pmSave.SpliceOptionParameter.lDispCleaveAngle = value;
                            break;
                        case "Axis Offset":
                            pmSave.SpliceOptionParameter.lDispAxisOffset = value;
                            break;
                        case "Ignore Cleave Err":
                            pmSave.SpliceOptionParameter.lIgnoreCleaveErr = value;
                            break;
                        case "Ignore Angle Err":
                            pmSave.SpliceOptionParameter.lIgnoreAngleErr = value;
                            break;
                        case "Ignore Loss Err":
                            pmSave.SpliceOptionParameter.lIgnoreLossErr = value;
                            break;
                        case "Ignore Bubble Err":
                            pmSave.SpliceOptionParameter.lIgnoreBubbleErr = value;
                            break;
                        case "Ignore Fat Err":
                            pmSave.SpliceOptionParameter.lIgnoreFatErr = value;
                            break;
                        case "Ignore Thin Err":
                            pmSave.SpliceOptionParameter.lIgnoreThinErr = value;
                            break;
                        case "Arc Comp Press":
                            pmSave.SpliceOptionParameter.lArcCompPress = value;
                            break;
                        case "Arc Comp Temp":
                            pmSave.SpliceOptionParameter.lArcCompTemp = value;
                            break;
                        case "Gap Set":
                            pmSave.SpliceOptionParameter.lFbrImgGap = value;
                            break;
                        case "Pause 3":
                            pmSave.SpliceOptionParameter.lFbrImgOne = value;
                            break;
                        case "Align":
                            pmSave.SpliceOptionParameter.lFbrImgAlign = value;
                            break;
                        case "Pause 4":
                            pmSave.SpliceOptionParameter.lFbrImgTwo = value;
                            break;
                        case "Arc":
                            pmSave.SpliceOptionParameter.lFbrImgArc = value;
                            break;
                        case "Estimate":
                            pmSave.SpliceOptionParameter.lFbrImgEst = value;
                            break;
                        case "Realign After Pause 2":
                            pmSave.SpliceOptionParameter.lOthPauseRealign = value;
                            break;
                        case "Cancel Data Storage":
                            pmSave.SpliceOptionParameter.lRecStorDis = value;
                            break;
                        case "Adjust Auto":
                            pmSave.SpliceOptionParameter.lAdjustAutoAim = value;
                            break;
                        case "Reserved[0]":
                            // Convert.ToByte accepts decimal text from 0 to 255. Text outside that
                            // range, or text that is not a number, throws and lands in the catch,
                            // returning -1. For example, "200" stores 200 and "300" fails.
                            pmSave.SpliceOptionParameter.Reserved[0] = Convert.ToByte(str);
                            break;
                        case "Reserved[1]":
                            pmSave.SpliceOptionParameter.Reserved[1] = Convert.ToByte(str);
                            break;
                        case "Reserved[2]":
                            pmSave.SpliceOptionParameter.Reserved[2] = Convert.ToByte(str);
                            break;
                        case "Reserved[3]":
                            pmSave.SpliceOptionParameter.Reserved[3] = Convert.ToByte(str);
                            break;
                        case "Reserved[4]":
                            pmSave.SpliceOptionParameter.Reserved[4] = Convert.ToByte(str);
                            break;
                        case "Reserved[5]":
                            pmSave.SpliceOptionParameter.Reserved[5] = Convert.ToByte(str);
                            break;
                        case "Reserved[6]":
                            pmSave.SpliceOptionParameter.Reserved[6] = Convert.ToByte(str);
                            break;
                        case "Reserved[7]":
                            pmSave.SpliceOptionParameter.Reserved[7] = Convert.ToByte(str);
                            break;
                        case "Reserved[8]":
                            pmSave.SpliceOptionParameter.Reserved[8] = Convert.ToByte(str);
                            break;
                        case "Reserved[9]":
                            pmSave.SpliceOptionParameter.Reserved[9] = Convert.ToByte(str);
                            break;
                        case "Reserved[10]":
                            pmSave.SpliceOptionParameter.Reserved[10] = Convert.ToByte(str);
                            break;
                        case "Reserved[11]":
                            pmSave.SpliceOptionParameter.Reserved[11] = Convert.ToByte(str);
                            break;
                        case "Reserved[12]":
                            pmSave.SpliceOptionParameter.Reserved[12] = Convert.ToByte(str);
                            break;
                        case "Reserved[13]":
                            pmSave.SpliceOptionParameter.Reserved[13] = Convert.ToByte(str);
                            break;
                        case "Reserved[14]":
                            pmSave.SpliceOptionParameter.Reserved[14] = Convert.ToByte(str);
                            break;
                        case "Reserved[15]":
                            pmSave.SpliceOptionParameter.Reserved[15] = Convert.ToByte(str);
                            break;
                        case "Reserved[16]":
                            pmSave.SpliceOptionParameter.Reserved[16] = Convert.ToByte(str);
                            break;
                        case "Reserved[17]":
                            pmSave.SpliceOptionParameter.Reserved[17] = Convert.ToByte(str);
                            break;
                        case "Reserved[18]":
                            pmSave.SpliceOptionParameter.Reserved[18] = Convert.ToByte(str);
                            break;
                        case "Reserved[19]":
                            pmSave.SpliceOptionParameter.Reserved[19] = Convert.ToByte(str);
                            break;
                        case "Reserved[20]":
                            pmSave.SpliceOptionParameter.Reserved[20] = Convert.ToByte(str);
                            break;
                        case "Reserved[21]":
                            pmSave.SpliceOptionParameter.Reserved[21] = Convert.ToByte(str);
                            break;
                        case "Reserved[22]":
                            pmSave.SpliceOptionParameter.Reserved[22] = Convert.ToByte(str);
                            break;
                        case "Reserved[23]":
                            pmSave.SpliceOptionParameter.Reserved[23] = Convert.ToByte(str);
                            break;
                        case "Reserved[24]":
                            pmSave.SpliceOptionParameter.Reserved[24] = Convert.ToByte(str);
                            break;
                        case "Reserved[25]":
                            pmSave.SpliceOptionParameter.Reserved[25] = Convert.ToByte(str);
                            break;
                        case "Reserved[26]":
                            pmSave.SpliceOptionParameter.Reserved[26] = Convert.ToByte(str);
                            break;
                        case "Reserved[27]":
                            pmSave.SpliceOptionParameter.Reserved[27] = Convert.ToByte(str);
                            break;
                        case "Reserved[28]":
                            pmSave.SpliceOptionParameter.Reserved[28] = Convert.ToByte(str);
                            break;
                        case "Reserved[29]":
                            pmSave.SpliceOptionParameter.Reserved[29] = Convert.ToByte(str);
                            break;
                        case "Reserved[30]":
                            pmSave.SpliceOptionParameter.Reserved[30] = Convert.ToByte(str);
                            break;
                        case "Reserved[31]":
                            pmSave.SpliceOptionParameter.Reserved[31] = Convert.ToByte(str);
                            break;
                        case "Reserved[32]":
                            pmSave.SpliceOptionParameter.Reserved[32] = Convert.ToByte(str);
                            break;
                        case "Reserved[33]":
                            pmSave.SpliceOptionParameter.Reserved[33] = Convert.ToByte(str);
                            break;
                        case "Reserved[34]":
                            pmSave.SpliceOptionParameter.Reserved[34] = Convert.ToByte(str);
                            break;
                        case "Reserved[35]":
                            pmSave.SpliceOptionParameter.Reserved[35] = Convert.ToByte(str);
                            break;
                        default:
                            // A table entry with no case is skipped and its part of pmSave stays
                            // unchanged.
                            break;
                    }
                }
            }
            catch
            {
                // Any exception in the row loop arrives here, including an index past the end of
                // SpOption_Table.
                ShowMsg("Input wrong, click to show the input range");
                return -1;
            }

            try
            {
                // The CRC is computed only after every row has been written, so it covers the new
                // values. A field changed after this step without computing the CRC again would
                // leave DataCrc out of date.
                byte[] structBytes = TALNEVO.BeltarixUtils.StructToBytes(pmSave.SpliceOptionParameter);
                // crc32c is given the serialized bytes and 124, and its result replaces DataCrc in
                // pmSave.
                pmSave.SpliceOptionParameter.DataCrc = crc32c(structBytes, 124);
            }
            catch
            {
                // On this path the field values already written to pmSave remain, and DataCrc
                // keeps its previous value.
                ShowMsg("Data validation error");
                return -1;
            }

            return 0;
        }
        //-----------------------------------Machine--------------------------
        private int LoadMachineGrid(DataGridView Grid, ParameterModule p, string langFile, bool bLoadData)
        {
            // Works the same way as LoadOptionGrid, with the same cleared grid and 0 or -1 return,
            // but takes its rows from the lines between the machine section's start and end
            // markers.
            Grid.Rows.Clear();
            FileStream fp = null;
            StreamReader sr = null;
            try
            {
                fp = new FileStream(langFile, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fp, System.Text.Encoding.GetEncoding("utf-8"));
                string str = sr.ReadLine();
                int iFlag = 0;
                int j = 0;
                while (str != null)
                {
                    // The end marker is checked before the row is added, so it never becomes a
                    // row, and a file without it adds every line after the start marker.
                    if (str == "[Table_Machine_End]")
                    {
                        break;
                    }
                    if (iFlag == 1)
                    {
                        Grid.Rows.Add();
                        Grid.Rows[j].HeaderCell.Value = str;
                        j++;
                    }
                    // Setting the flag after the add check keeps the "[Table_Machine]" line itself
                    // out of the grid.
                    if (str == "[Table_Machine]")
                        iFlag = 1;
                    str = sr.ReadLine();
                }
            }
            catch
            {
                ShowMsg("Open file error");
                return -1;
            }
            finally
            {
                // This closes the file on both the success path and the error return.
                if (sr != null)
                    sr.Close();
                if (fp != null)
                    fp.Close();
            }

            // FillMachineGrid runs only after a successful read and only when bLoadData is true;
            // otherwise the rows have headers and empty value cells.
            if (bLoadData)
                FillMachineGrid(Grid, p);

            return 0;
        }
    }
}
