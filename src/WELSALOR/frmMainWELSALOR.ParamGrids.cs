/*
 * Builds and edits the parameter pages. Load methods read row captions from a marked section of
 * the language file and can also fill values. Fill methods copy a ParameterModule into column 0.
 * Check methods parse column 0 back into pmSave and stamp each edited entry's DataCrc with crc32c
 * over its first 124 serialized bytes. Each row's field is chosen by its table entry's strFlag,
 * not by its caption, so a language file's rows must follow table order.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TALNEVO;

namespace WELSALOR
{
    /// <summary>
    /// Load, Fill and Check methods of the user, encryption, factory system and camera pages, and
    /// the machine page's drop-down. Row i is read through its table's entry i, as on the other
    /// pages; the rows after a table's named entries are its byte rows, in struct order.
    /// </summary>
    public partial class frmMainWELSALOR : Form
    {
        /// <summary>
        /// Clears the grid first, so a failed read leaves it empty or holding only the rows added
        /// before the error.
        /// </summary>
        private int LoadEncryptGrid(DataGridView Grid, ParameterModule p, string langFile, bool bLoadData)
        {
            Grid.Rows.Clear();
            FileStream fs = null;
            StreamReader sr = null;

            try
            {
                // Opens the file read-only with UTF-8 decoding. A missing or unreadable file lands
                // in the catch, which shows a message and returns -1.
                fs = new FileStream(langFile, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fs, Encoding.GetEncoding("utf-8"));
                String sLine = sr.ReadLine();
                int isTable = 0;
                int row = 0;

                // Rows are the lines strictly between [Table_Encrypt] and [Table_Encrypt_End].
                // With those markers around "Default Days" and "Status", the grid gets two rows. A
                // missing start marker gives no rows, and a missing end marker reads to the end of
                // the file.
                while (sLine != null)
                {
                    // The end test comes before the add, so the end marker never becomes a row.
                    if (sLine == "[Table_Encrypt_End]")
                        break;

                    if (isTable == 1)
                    {
                        Grid.Rows.Add();
                        Grid.Rows[row].HeaderCell.Value = sLine;
                        row++;
                    }

                    // Switching on after the add keeps the start marker itself out of the grid.
                    if (sLine == "[Table_Encrypt]")
                    {
                        isTable = 1;
                    }

                    sLine = sr.ReadLine();
                }
            }
            catch
            {
                ShowMsg("Open file error");
                return -1;
            }
            finally
            {
                // Runs on both paths, including the early return from the catch, so the file is
                // released either way.
                if (sr != null)
                    sr.Close();
                if (fs != null)
                    fs.Close();
            }

            // With bLoadData false, the rows keep only their captions and have empty values.
            if (bLoadData)
                FillEncryptGrid(Grid, p);

            return 0;
        }

        /// <summary>
        /// Same scheme as LoadEncryptGrid, applied to the [Table_Factory_System] section, and
        /// filled from FactorSysPar when bLoadData is set.
        /// </summary>
        int LoadFact_SystemGrid(DataGridView Grid, ParameterModule p, string langFile, bool bLoadData)
        {
            Grid.Rows.Clear();
            FileStream fs = null;
            StreamReader sr = null;
            try
            {
                fs = new FileStream(langFile, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fs, Encoding.GetEncoding("utf-8"));
                String line;
                int doLine = 0;
                int nLine = 0;
                line = sr.ReadLine();
                while (line != null)
                {
                    if (line == "[Table_Factory_System_End]")
                    {
                        break;
                    }
                    if (doLine == 1)
                    {
                        Grid.Rows.Add();
                        Grid.Rows[nLine].HeaderCell.Value = line;
                        nLine++;
                    }
                    if (line == "[Table_Factory_System]")
                    {
                        doLine = 1;
                    }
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
                if (sr != null) sr.Close();
                if (fs != null) fs.Close();
            }

            if (bLoadData)
            {
                FillFact_SystemGrid(Grid, p);
            }

            return 0;
        }

        /// <summary>
        /// Shows user entry 0, the one a send takes.
        /// </summary>
        private void FillUserInfoGrid(DataGridView Grid, ParameterModule p)
        {
            tabStruct[] tab = UserInfo_Table;
            // The loop runs over the grid's rows, so UserInfo_Table needs at least as many entries
            // as the grid has rows.
            for (int i = 0; i < Grid.Rows.Count; i++)
            {
                switch (tab[i].strFlag)
                {
                    case "Total Arc Count":
                        Grid.Rows[i].Cells[0].Value = p.UserInfoParameter[0].lTotArcCnt;
                        break;
                    case "Current Arc Count":
                        Grid.Rows[i].Cells[0].Value = p.UserInfoParameter[0].lCurArcCnt;
                        break;
                    case "X Vertical Offset":
                        Grid.Rows[i].Cells[0].Value = p.UserInfoParameter[0].lXVerOff;
                        break;
                    case "Y Vertical Offset":
                        Grid.Rows[i].Cells[0].Value = p.UserInfoParameter[0].lYVerOff;
                        break;
                    case "X Horizontal Offset":
                        Grid.Rows[i].Cells[0].Value = p.UserInfoParameter[0].lXHorOff;
                        break;
                    case "Y Horizontal Offset":
                        Grid.Rows[i].Cells[0].Value = p.UserInfoParameter[0].lYHorOff;
                        break;
                    case "Splice Date":
                        Grid.Rows[i].Cells[0].Value = p.UserInfoParameter[0].SpliceDate;
                        break;
                    case "Splice Count":
                        Grid.Rows[i].Cells[0].Value = p.UserInfoParameter[0].SpliceCount;
                        break;
                    // Row 8 maps to Reserved[0] and row 99 to Reserved[91]. This holds only while
                    // the eight named entries lead the table.
                    default:
                        // Reserved[0] .. Reserved[91] follow the eight named rows.
                        Grid.Rows[i].Cells[0].Value = p.UserInfoParameter[0].Reserved[i - 8];
                        break;
                }
            }
        }

        /// <summary>
        /// Writes each row into pmSave.UserInfoParameter[0]. Rows parsed before a failing row stay
        /// written, and the CRC step is then skipped.
        /// </summary>
        private int CheckUserInfoGrid(DataGridView Grid, ParameterModule p)
        {
            tabStruct[] tab = UserInfo_Table;
            try
            {
                for (int i = 0; i < Grid.Rows.Count; i++)
                {
                    // A null cell value throws here and is reported as an input error, the same as
                    // a bad number.
                    string s = Grid.Rows[i].Cells[0].Value.ToString();
                    switch (tab[i].strFlag)
                    {
                        case "Total Arc Count":
                            // Convert.ToUInt32 rejects text that is not a whole number, is
                            // negative, or is above 4294967295.
                            pmSave.UserInfoParameter[0].lTotArcCnt = Convert.ToUInt32(s);
                            break;
                        case "Current Arc Count":
                            pmSave.UserInfoParameter[0].lCurArcCnt = Convert.ToUInt32(s);
                            break;
                        case "X Vertical Offset":
                            pmSave.UserInfoParameter[0].lXVerOff = Convert.ToUInt32(s);
                            break;
                        case "Y Vertical Offset":
                            pmSave.UserInfoParameter[0].lYVerOff = Convert.ToUInt32(s);
                            break;
                        case "X Horizontal Offset":
                            pmSave.UserInfoParameter[0].lXHorOff = Convert.ToUInt32(s);
                            break;
                        case "Y Horizontal Offset":
                            pmSave.UserInfoParameter[0].lYHorOff = Convert.ToUInt32(s);
                            break;
                        case "Splice Date":
                            pmSave.UserInfoParameter[0].SpliceDate = Convert.ToUInt32(s);
                            break;
                        case "Splice Count":
                            pmSave.UserInfoParameter[0].SpliceCount = Convert.ToUInt32(s);
                            break;
                        default:
                            // Convert.ToByte allows only 0 to 255, so "256" in a reserved row
                            // fails the whole check.
                            pmSave.UserInfoParameter[0].Reserved[i - 8] = Convert.ToByte(s);
                            break;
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
                // The CRC is taken only after every row is in. It covers the first 124 bytes of
                // the entry as serialized and is stored in that entry's DataCrc.
                byte[] data = BeltarixUtils.StructToBytes(pmSave.UserInfoParameter[0]);
                pmSave.UserInfoParameter[0].DataCrc = crc32c(data, 124);
            }
            catch
            {
                // Reached when serializing or hashing fails. The parsed values stay in pmSave, but
                // the entry's DataCrc is not updated.
                ShowMsg("Data validation error");
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Shows encryption entry 0, the one a send takes.
        /// </summary>
        private void FillEncryptGrid(DataGridView Grid, ParameterModule p)
        {
            // Rows 0 and 1 are the named fields, and the remaining rows are split between the two
            // byte arrays in the default branch.
            tabStruct[] tab = Encrypt_Table;
            for (int i = 0; i < Grid.Rows.Count; i++)
            {
                switch (tab[i].strFlag)
                {
                    case "Default Days":
                        Grid.Rows[i].Cells[0].Value = p.UserEncryptParameter[0].DefaultDays;
                        break;
                    case "Status":
                        Grid.Rows[i].Cells[0].Value = p.UserEncryptParameter[0].lStatus;
                        break;
                    default:
                        // KeyData[0] .. KeyData[19], then Reserved[0] .. Reserved[95].
                        if (i < 22)
                            Grid.Rows[i].Cells[0].Value = p.UserEncryptParameter[0].KeyData[i - 2];
                        else
                            Grid.Rows[i].Cells[0].Value = p.UserEncryptParameter[0].Reserved[i - 22];
                        break;
                }
            }
        }

        /// <summary>
        /// Follows the same parse-then-CRC sequence as CheckUserInfoGrid, applied to
        /// pmSave.UserEncryptParameter[0].
        /// </summary>
        private int CheckEncryptGrid(DataGridView Grid, ParameterModule p)
        {
            tabStruct[] tab = Encrypt_Table;
            try
            {
                for (int i = 0; i < Grid.Rows.Count; i++)
                {
                    string s = Grid.Rows[i].Cells[0].Value.ToString();
                    switch (tab[i].strFlag)
                    {
                        case "Default Days":
                            pmSave.UserEncryptParameter[0].DefaultDays = Convert.ToUInt32(s);
                            break;
                        case "Status":
                            pmSave.UserEncryptParameter[0].lStatus = Convert.ToUInt32(s);
                            break;
                        default:
                            // Row 2 is KeyData[0], row 21 is KeyData[19] and row 22 is
                            // Reserved[0]. The split assumes the two named entries come first.
                            if (i < 22)
                                pmSave.UserEncryptParameter[0].KeyData[i - 2] = Convert.ToByte(s);
                            else
                                pmSave.UserEncryptParameter[0].Reserved[i - 22] = Convert.ToByte(s);
                            break;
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
                byte[] data = BeltarixUtils.StructToBytes(pmSave.UserEncryptParameter[0]);
                pmSave.UserEncryptParameter[0].DataCrc = crc32c(data, 124);
            }
            catch
            {
                ShowMsg("Data validation error");
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// The inverse of CheckFact_SystemGrid: pressure in tenths, temperature in hundredths
        /// offset by 10000, the result offset by 10000, the rest as stored.
        /// </summary>
        void FillFact_SystemGrid(DataGridView Grid, ParameterModule p)
        {
            tabStruct[] tab = Factory_System_Table;
            for (int i = 0; i < Grid.Rows.Count; i++)
            {
                switch (tab[i].strFlag)
                {
                    case "Monitor Led Bright":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.lMonitorLedBright;
                        break;
                    case "Lcd Brightness":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.lLcdBrightVal;
                        break;
                    case "X Elec Position":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.lElecPosX;
                        break;
                    case "Y Elec Position":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.lElecPosY;
                        break;
                    case "X Led Value":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.lXLedVolt;
                        break;
                    case "Y Led Value":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.lYLedVolt;
                        break;
                    case "X Brightness":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.lXLightVal;
                        break;
                    case "Y Brightness":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.lYLightVal;
                        break;
                    case "X Brightness Error":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.lXLightErr;
                        break;
                    case "Y Brightness Error":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.lYLightErr;
                        break;
                    case "Arc cali pressure":
                        // 1013 shows as 101.3.
                        Grid.Rows[i].Cells[0].Value = Math.Round(p.FactroyParameter.FactorSysPar.lArcCaliPress / 10.0, 1);
                        break;
                    case "Arc cali temp":
                        // 12550 shows as 25.5 and 8000 as -20.
                        Grid.Rows[i].Cells[0].Value = Math.Round((p.FactroyParameter.FactorSysPar.lArcCaliTemp - 10000.0) / 100.0, 2);
                        break;
                    case "Arc cali result":
                        // 9965 shows as -35.
                        Grid.Rows[i].Cells[0].Value = Convert.ToInt32(p.FactroyParameter.FactorSysPar.lArcCaliResult) - 10000;
                        break;
                    case "heater Middle low":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.lHeatMiddleLow;
                        break;
                    case "heater Middle high":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.lHeatMiddleHigh;
                        break;
                    case "heater Border low":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.lHeatBorderLow;
                        break;
                    case "heater Border high":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.lHeatBorderHigh;
                        break;
                    case "Camera Adjust Flag":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.lCamAdjustFlag;
                        break;
                    // Row 18 is Reserved[0] and row 69 is Reserved[51].
                    default:
                        // Reserved[0] .. Reserved[51] follow the 18 named rows.
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorSysPar.Reserved[i - 18];
                        break;
                }
            }
        }

        /// <summary>
        /// Rows 0 to 123 show the bytes of camera table 0, rows 124 to 247 those of table 1.
        /// </summary>
        private void FillFact_CameraGrid(DataGridView Grid, ParameterModule p)
        {
            // Row 130, for example, reads table 130 / 124 = 1 at byte 130 % 124 = 6.
            for (int i = 0; i < Grid.Rows.Count; i++)
            {
                Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorCameraPar[i / 124].wCameraPara[i % 124];
            }
        }

        /// <summary>
        /// Uses the same row mapping as FillFact_CameraGrid. Both tables get a fresh CRC over their
        /// first 124 serialized bytes, even when the grid has fewer rows than the two tables hold.
        /// </summary>
        private int CheckFact_CameraGrid(DataGridView Grid, ParameterModule p)
        {
            try
            {
                for (int i = 0; i < Grid.Rows.Count; i++)
                {
                    string s = Grid.Rows[i].Cells[0].Value.ToString();
                    pmSave.FactroyParameter.FactorCameraPar[i / 124].wCameraPara[i % 124] = Convert.ToByte(s);
                }
            }
            catch
            {
                ShowMsg("Input wrong, click to show the input range");
                return -1;
            }
            try
            {
                for (int k = 0; k < 2; k++)
                {
                    byte[] data = BeltarixUtils.StructToBytes(pmSave.FactroyParameter.FactorCameraPar[k]);
                    pmSave.FactroyParameter.FactorCameraPar[k].DataCrc = crc32c(data, 124);
                }
            }
            catch
            {
                ShowMsg("Data validation error");
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Lays cmb_SpMode over on/off and list rows, btnLanguage (showing the hex flag) over the
        /// language-flag rows and DatePicker (showing the date) over the date rows.
        /// </summary>
        private void cmb_Machine_Init()
        {
            DataGridViewElementStates gridState;
            int iRow, iColumn;
            gridState = m_pGrid[m_CurGrid].CurrentCell.State;
            iRow = g_CurRow;
            iColumn = g_CurCol;
            // The overlays belong to column 0 only; any other column hides all three, whatever its
            // selection state.
            if (iColumn != 0)
            {
                cmb_SpMode.Visible = false;
                btnLanguage.Visible = false;
                DatePicker.Visible = false;
                return;
            }
            // As with the templates, an overlay is placed only when the state is exactly Selected.
            // Other states leave the overlays as they are.
            if (gridState == DataGridViewElementStates.Selected)
            {
                // The type is read from Machine_Table by row index, so Machine_Table order must
                // match the machine grid's rows.
                int type = Machine_Table[iRow].type;
                string str = m_pGrid[m_CurGrid].Rows[iRow].Cells[iColumn].Value.ToString();
                Rectangle r = m_pGrid[m_CurGrid].GetCellDisplayRectangle(iColumn, iRow, false);
                // Offsetting by the grid's position turns the grid-relative rectangle into parent
                // coordinates, which all three overlays share.
                r.Offset(m_pGrid[m_CurGrid].Left, m_pGrid[m_CurGrid].Top);
                // The button and the date picker are hidden before the type is examined, so at
                // most one overlay ends up visible.
                btnLanguage.Visible = false;
                DatePicker.Visible = false;
                if ((type == 9) || (type == 8))
                {
                    // An open list is left alone, as in cmb_Temp_Init.
                    if (false == cmb_SpMode.DroppedDown)
                    {
                        cmb_SpMode.Items.Clear();
                        if (type == 9)
                        {
                            cmb_SpMode.Items.AddRange(Machine_Table[iRow].str);
                        }
                        else
                        {
                            cmb_SpMode.Items.AddRange(str_OnOff);
                        }
                        // Text that is not in the list leaves SelectedIndex at -1.
                        cmb_SpMode.SelectedIndex = cmb_SpMode.Items.IndexOf(str);
                        cmb_SpMode.Width = r.Width;
                        cmb_SpMode.Height = r.Height;
                        cmb_SpMode.Left = r.Left;
                        cmb_SpMode.Top = r.Top;
                        cmb_SpMode.Visible = true;
                        cmb_SpMode.BringToFront();
                    }
                    return;
                }
                cmb_SpMode.Visible = false;
                // Types 11 and 12 show the cell text on btnLanguage. Types other than 8, 9, 11, 12
                // and 13 leave every overlay hidden.
                if ((type == 11) || (type == 12))
                {
                    btnLanguage.Text = str;
                    btnLanguage.Bounds = r;
                    btnLanguage.Visible = true;
                    btnLanguage.BringToFront();
                }
                else if (type == 13)
                {
                    // The cell holds "year-month-day" without padding, as FillMachineGrid writes it.
                    string[] ymd = str.Split('-');
                    // Each part is parsed with Convert.ToInt32, so padded parts are accepted too.
                    // A part that is not a number, or a day the month lacks, throws from this
                    // line.
                    DatePicker.Value = new DateTime(Convert.ToInt32(ymd[0]), Convert.ToInt32(ymd[1]), Convert.ToInt32(ymd[2]));
                    DatePicker.Bounds = r;
                    DatePicker.Visible = true;
                    DatePicker.BringToFront();
                }
            }
        }
    }
}
