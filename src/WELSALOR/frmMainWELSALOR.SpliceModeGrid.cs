/*
 * Shows splice mode parameters in a grid and keeps the main board number in sync with its text
 * box. LoadSpliceModeGrid builds one row per line of a language file section, using the line as
 * the row header, and ends the section at a marker chosen by the current user type. If asked, it
 * then calls FillSpliceModeGrid, which fills one column per splice mode through FillSpModeCol. A
 * row's value comes from SpMode_Table at the same row index, not from the header text, so the
 * file's lines must be in the same order as SpMode_Table entries. The text handler, the loader and
 * the filler share form state: m_Received, iUserType, SpMode_Table and the str_ lookup arrays.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;             //streamReader
using System.Management;

namespace WELSALOR
{
    public partial class frmMainWELSALOR : Form
    {
        /// <summary>
        /// Copies the text box into bMainBordNum as a fixed nine-byte field. It does so only while
        /// m_Received is set. Shorter text is padded with zero bytes: for example, "AB1" becomes
        /// three bytes followed by six zeros.
        /// </summary>
        private void tbMainBoard_TextChanged(object sender, EventArgs e)
        {
            if (m_Received)
            {
                // A new zeroed buffer on each change, so no bytes from an earlier, longer value
                // carry over.
                byte[] bTemp = new byte[9];
                // The copy length is the text's character count, not the encoded byte count. Nine
                // characters fill the buffer.
                System.Array.Copy(System.Text.Encoding.Default.GetBytes(tbMainBoard.Text), 0, bTemp, 0, tbMainBoard.Text.Length);
                // All nine bytes are copied, so the trailing zeros also overwrite old bytes in the
                // parameter field.
                System.Array.Copy(bTemp, 0, pmSave.MachineParameter.bMainBordNum, 0, bTemp.Length);
            }
        }




        //  **********SPLICE MODE PARAMETER SETTING***********

        private int LoadSpliceModeGrid(DataGridView Grid, ParameterModule p, string langFile, Boolean bLoadData)
        {
            // Rows are cleared first so that new rows start at index 0. This keeps nrowLine equal
            // to the row index used by Grid.Rows[nrowLine].
            Grid.Rows.Clear();
            FileStream fs = null;
            StreamReader rd = null;
            try
            {
                // The language file is opened read-only. Any open or read failure is handled by
                // the catch below.
                fs = new FileStream(langFile, FileMode.Open, FileAccess.Read);
                // The text is decoded as UTF-8, so translated row headers are read as written in
                // the file.
                rd = new StreamReader(fs, Encoding.GetEncoding("utf-8"));
                // Read-ahead pattern: the loop tests the current line, and the line is advanced at
                // the bottom of the body.
                string sLine = rd.ReadLine();
                // nFlag stays 0 until the "[SpMode_Menu]" line is seen; only lines after it become
                // rows.
                int nFlag = 0;
                // Counts the rows added so far, which is also the index of the next row.
                int nrowLine = 0;

                // ReadLine returns null at the end of the file, so a file with no end marker ends
                // the loop there.
                while (sLine != null)
                {
                    //if user type is Op,Tech
                    if (iUserType == (int)UserType.U_Operator || iUserType == (int)UserType.U_Technician)
                    {
                        // Operators and technicians stop at the first end marker, so they see only
                        // the basic section.
                        if (sLine == "[SpMode_Menu_End]")
                        {
                            break;
                        }
                    }
                    else if (iUserType == (int)UserType.U_Lorlevan || iUserType == (int)UserType.U_Super)
                    {
                        // Lorlevan and Super users step over the basic end marker by reading the
                        // next line. The marker is never added as a row, and the extended lines
                        // after it are added.
                        if (sLine == "[SpMode_Menu_End]")
                        {
                            sLine = rd.ReadLine();
                        }

                        // Tested after the step above, so an extended end marker placed right
                        // after the basic one still stops the loop. For any other user type,
                        // neither marker is tested, lines are read to the end of the file, and
                        // marker lines after "[SpMode_Menu]" become rows too.
                        if (sLine == "[SpMode_Ex_Menu_End]")
                        {
                            break;
                        }
                    }
                    // Each line in the section adds one row, with the line's text as the row
                    // header cell.
                    if (nFlag == 1)
                    {
                        Grid.Rows.Add();
                        Grid.Rows[nrowLine].HeaderCell.Value = sLine;
                        nrowLine = nrowLine + 1;
                    }
                    // The flag is set after the add test, so the "[SpMode_Menu]" line itself is
                    // not added as a row.
                    if (sLine == "[SpMode_Menu]")
                    {
                        nFlag = 1;
                    }
                    // Advances to the next line. In the Lorlevan/Super path, this can be the
                    // second read in one pass.
                    sLine = rd.ReadLine();
                }
            }
            catch
            {
                // Any exception inside the try shows the message and returns -1. The data fill is
                // skipped, and rows added before the failure stay in the grid.
                ShowMsg("Open file error");
                return -1;
            }
            finally
            {
                // Runs on every path, including the -1 return, and closes the reader before the
                // stream. The null checks cover a failure in the FileStream or StreamReader
                // constructor.
                if (rd != null)
                    rd.Close();
                if (fs != null)
                    fs.Close();
            }
            
            //build grid end
            if (bLoadData)
                FillSpliceModeGrid(Grid,p);
            // Returns 0 once the file is read. When bLoadData is false, the rows have headers but
            // empty cells.
            return 0;
        }

        //插入grid
        private void FillSpliceModeGrid(DataGridView Grid, ParameterModule p)
        {
            // Fills columns 0 to SP_MODE_MAX_COL - 1, one per splice mode. The grid must have at
            // least that many columns, and p.SpliceMode must have at least that many entries.
            for (int col = 0; col < SP_MODE_MAX_COL; col++)
            {
                // Each column is filled on its own, so one mode's values never touch another
                // mode's column.
                FillSpModeCol(Grid,p,col);
            }
        }

        //show one mode colume
        private void FillSpModeCol(DataGridView Grid, ParameterModule p, int Cnt)
        {
            // Row indexes into this table, so it needs at least as many entries as the grid has
            // rows. Entry order must match the order of the language file lines.
            tabStruct[] m_SpliceModeTemp = SpMode_Table;

            //get data from struct and fill into datagride
            for (int Row = 0; Row < Grid.Rows.Count; Row++)
            {

                // A mode whose bModeDefine is 0 has every cell in its column set to blank,
                // including the ModeDefine row. Values are shown only for defined modes.
                if (Convert.ToInt32(p.SpliceMode[Cnt].bModeDefine) == 0)
                {
                    Grid.Rows[Row].Cells[Cnt].Value = "";
                    continue;
                }
                // The value is chosen by the table's strFlag for this row. Row headers can
                // therefore be in any language while the field lookup stays fixed.
                switch (m_SpliceModeTemp[Row].strFlag)
                {
                    case "Template":
                        // Name fields are byte arrays decoded with Encoding.Default across their
                        // full length, so any trailing zero bytes stay in the string as null
                        // characters.
                        Grid.Rows[Row].Cells[Cnt].Value = Encoding.Default.GetString(p.SpliceMode[Cnt].TemplateName);
                        break;
                    case "Name":
                        Grid.Rows[Row].Cells[Cnt].Value = Encoding.Default.GetString(p.SpliceMode[Cnt].ModeName);
                        break;
                    case "Note":
                        Grid.Rows[Row].Cells[Cnt].Value = Encoding.Default.GetString(p.SpliceMode[Cnt].ModeNote);
                        break;
                    case "Splice Type":
                        // The stored type is an index into str_SpliceType. Its value must be
                        // within that array's bounds.
                        Grid.Rows[Row].Cells[Cnt].Value = str_SpliceType[Convert.ToInt32(p.SpliceMode[Cnt].bSpliceType)];
                        break;
                    case "Target Loss":
                        // Target loss is stored in tenths and shown with one decimal: for example,
                        // a stored 3 shows as 0.3.
                        Grid.Rows[Row].Cells[Cnt].Value = Math.Round((Convert.ToDouble(p.SpliceMode[Cnt].bTargetLoss) / 10), 1);
                        break;
                    case "Align Type":
                        // Same index lookup as Splice Type, using str_AlignType.
                        Grid.Rows[Row].Cells[Cnt].Value = str_AlignType[Convert.ToInt32(p.SpliceMode[Cnt].bAlignType)];
                        break;
                    case "Left Focus Rate":
                        // Focus rates are shown as stored, with no scaling.
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].bLeftFocus;
                        break;
                    case "Right Focus Rate":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].bRightFocus;
                        break;
                    case "Left MFD":
                        // MFD is stored in tenths: for example, 92 shows as 9.2. Right MFD below
                        // uses the same scale.
                        Grid.Rows[Row].Cells[Cnt].Value = Math.Round((Convert.ToDouble(p.SpliceMode[Cnt].bLeftMfd) / 10), 1);
                        break;
                    case "Right MFD":
                        Grid.Rows[Row].Cells[Cnt].Value = Math.Round((Convert.ToDouble(p.SpliceMode[Cnt].bRightMfd) / 10), 1);
                        break;
                    case "Arc Adjust":
                        // On/off fields index str_OnOff by their stored value, so they hold 0 or 1
                        // as far as that array allows.
                        Grid.Rows[Row].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceMode[Cnt].bArcAdjust)];
                        break;
                    case "Pull Test":
                        Grid.Rows[Row].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceMode[Cnt].bPullTest)];
                        break;
                    case "Loss Estimate":
                        Grid.Rows[Row].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceMode[Cnt].bLossEstimate)];
                        break;
                    case "Min Loss":
                        // Loss thresholds are stored in hundredths and shown with two decimals:
                        // for example, 15 shows as 0.15. Loss Limit uses the same scale.
                        Grid.Rows[Row].Cells[Cnt].Value = Math.Round((Convert.ToDouble(p.SpliceMode[Cnt].bLossMin) / 100), 2);
                        break;
                    case "Loss Limit":
                        Grid.Rows[Row].Cells[Cnt].Value = Math.Round((Convert.ToDouble(p.SpliceMode[Cnt].bLossLimit) / 100), 2);
                        break;
                    case "Core Angle Limit":
                        // Angle limits are stored in tenths: for example, a stored 10 shows as
                        // 1.0. Cleave Angle Limit uses the same scale.
                        Grid.Rows[Row].Cells[Cnt].Value = Math.Round((Convert.ToDouble(p.SpliceMode[Cnt].bCoreLimit) / 10), 1);
                        break;
                    case "Cleave Angle Limit":
                        Grid.Rows[Row].Cells[Cnt].Value = Math.Round((Convert.ToDouble(p.SpliceMode[Cnt].bCleaveLimit) / 10), 1);
                        break;
                    case "Gap Position":
                        // Gap position is stored with an offset of 50, so the grid shows a signed
                        // value: for example, a stored 50 shows as 0 and 45 shows as -5.
                        Grid.Rows[Row].Cells[Cnt].Value = (p.SpliceMode[Cnt].bKerfOff - 50);
                        break;
                    case "Gap":
                        // Gap and overlap are shown as stored.
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].bKerfGap;
                        break;
                    case "Overlap":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].bKerfOverlap;
                        break;
                    case "Clear Arc Value":
                        // Each arc stage has a pair of rows taken from its own sub-structure:
                        // bIntensOff as the value and wTimeCount as the time. Neither is scaled.
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].arcClearArc.bIntensOff;
                        break;
                    case "Clear Arc Time":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].arcClearArc.wTimeCount;
                        break;
                    case "Preh Arc Value":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].arcPreheatArc.bIntensOff;
                        break;
                    case "Preh Arc Time":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].arcPreheatArc.wTimeCount;
                        break;
                    case "Fuse Arc Value":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].arcFuseArc.bIntensOff;

                        break;
                    case "Fuse Arc Time":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].arcFuseArc.wTimeCount;
                        break;
                    case "Taper Arc Value":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].arcTaperArc.bIntensOff;
                        break;
                    case "Taper Arc Time":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].arcTaperArc.wTimeCount;
                        break;
                    case "Second Arc Value":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].arcSecondArc.bIntensOff;
                        break;
                    case "Second Arc Time":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].arcSecondArc.wTimeCount;
                        break;
                    case "Again Arc Value":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].arcAgainArc.bIntensOff;
                        break;
                    case "Again Arc Time":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].arcAgainArc.wTimeCount;
                        break;
                    case "Exposal Time":
                        // Exposal time and the motor speeds below are shown raw.
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].bFuseExposal;
                        break;
                    case "Fuse Motor Speed":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].bFuseSpeed;
                        break;
                    case "Taper Enable":
                        // Taper Enable is shown as on/off like the other flags. The taper speed,
                        // wait and length rows below are shown raw.
                        Grid.Rows[Row].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceMode[Cnt].bTaperEnable)];
                        break;
                    case "Taper Motor Speed":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].bTaperSpeed;
                        break;
                    case "Taper Wait Time":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].wTaperWait;
                        break;
                    case "Taper Length":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].wTaperLength;
                        break;
                    case "Second On Time":
                        // The second on/off times are raw word values.
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].wSecondOn;
                        break;
                    case "Second Off Time":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].wSecondOff;
                        break;                 
                    case "EditTemplateName":
                        // Each Edit row shows whether a field may be edited. It indexes str_Enable
                        // by the matching propModeProp flag, so each flag must be a valid index
                        // into that array.
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.TemplateName];
                        break;
                    case "EditModeName":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.ModeName];
                        break;
                    case "EditModeNote":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.ModeNote];
                        break;
                    case "EditTargetLoss":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.TargetLoss];
                        break;
                    case "EditAlignType":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.AlignType];
                        break;
                    case "EditFocusRate":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.FocusRate];
                        break;
                    case "EditFiberMfd":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.FiberMfd];
                        break;
                    case "EditArcAdjust":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.ArcAdjust];
                        break;
                    case "EditPullTest":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.PullTest];
                        break;
                    case "EditEstimateOption":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.EstimateOption];
                        break;
                    case "EditLossLimit":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.LossLimit];
                        break;
                    case "EditCoreLimit":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.CoreLimit];
                        break;
                    case "EditCleaveLimit":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.CleaveLimit];
                        break;
                    case "EditKerfOption":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.KerfOption];
                        break;
                    case "EditClearArc":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.ClearArc];
                        break;
                    case "EditPreheatArc":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.PreheatArc];
                        break;
                    case "EditFuseArc":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.FuseArc];
                        break;
                    case "EditTaperArc":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.TaperArc];
                        break;
                    case "EditSecondArc":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.SecondArc];
                        break;
                    case "EditAgainArc":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.AgainArc];
                        break;
                    case "EditFuseExposal":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.FuseExposal];
                        break;
                    case "EditFuseSpeed":
                        Grid.Rows[Row].Cells[Cnt].Value = str_Enable[p.SpliceMode[Cnt].propModeProp.FuseSpeed];
                        break;
                    case "ModeIndex":
                        // The mode index and template index are shown as raw numbers.
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].bModeIndex;
                        break;
                    case "ModeLock":
                        // Lock, define and active state use the same on/off lookup as the other
                        // flags.
                        Grid.Rows[Row].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceMode[Cnt].bModeLock)];
                        break;                    
                    case "ModeDefine":
                        Grid.Rows[Row].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceMode[Cnt].bModeDefine)];
                        break;
                    case "ModeActive":
                        Grid.Rows[Row].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceMode[Cnt].bModeActive)];
                        break;
                    case "TemplateIndex":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].bTemplateIndex;
                        break;

                    // Each Reserved row shows one element of the Reserved array by fixed position,
                    // from index 0 to index 28. Reserved must therefore hold at least 29 elements.
                    case "Reserved[0]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[0];
                        break;
                    case "Reserved[1]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[1];
                        break;
                    case "Reserved[2]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[2];
                        break;
                    case "Reserved[3]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[3];
                        break;
                    case "Reserved[4]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[4];
                        break;
                    case "Reserved[5]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[5];
                        break;
                    case "Reserved[6]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[6];
                        break;
                    case "Reserved[7]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[7];
                        break;
                    case "Reserved[8]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[8];
                        break;
                    case "Reserved[9]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[9];
                        break;
                    case "Reserved[10]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[10];
                        break;
                    case "Reserved[11]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[11];
                        break;
                    case "Reserved[12]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[12];
                        break;
                    case "Reserved[13]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[13];
                        break;
                    case "Reserved[14]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[14];
                        break;
                    case "Reserved[15]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[15];
                        break;
                    case "Reserved[16]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[16];
                        break;
                    case "Reserved[17]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[17];
                        break;
                    case "Reserved[18]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[18];
                        break;
                    case "Reserved[19]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[19];
                        break;
                    case "Reserved[20]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[20];
                        break;
                    case "Reserved[21]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[21];
                        break;
                    case "Reserved[22]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[22];
                        break;
                    case "Reserved[23]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[23];
                        break;
                    case "Reserved[24]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[24];
                        break;
                    case "Reserved[25]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[25];
                        break;
                    case "Reserved[26]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[26];
                        break;
                    case "Reserved[27]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[27];
                        break;
                    case "Reserved[28]":
                        Grid.Rows[Row].Cells[Cnt].Value = p.SpliceMode[Cnt].Reserved[28];
                        break;

                    default:
                        // A row whose table flag matches no case is left blank, so an unknown flag
                        // does not raise an error.
                        Grid.Rows[Row].Cells[Cnt].Value = "";
                        break;
                }
            }
        }
        
        //  **********SPLICE MODE PARAMETER SETTING END***********



    }

}
