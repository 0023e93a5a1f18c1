using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

namespace WELSALOR
{
    partial class frmMainWELSALOR
    {
        private int CheckHtTempGrid(DataGridView Grid, ParameterModule p)
        {
            int n = 0;
            int i, j, k;
            int[] arry = new int[1];
            string strTem;
            byte[] Temp;

            tabStruct[] MyStruct = HtTemp_Table;
            for (i = 0; i < HT_TEMP_MAX_COL; i++)
            {
                if (pmSave.HeaterTemp[i].bModeDefine != 0)
                {
                    try
                    {
                        BitArray tmpBit = new BitArray(32, false);
                        for (j = 0; j < Grid.Rows.Count; j++)
                        {
                            strTem = Grid.Rows[j].Cells[i].Value.ToString();
                            switch (MyStruct[j].strFlag)
                            {

                                #region HeaterTemp
                                case "EditTemplateName":
                                    k = 0; while (k < str_Enable.Length) { if (strTem == str_Enable[k]) { arry[0] = k; BitArray b = new BitArray(arry); tmpBit.Set(0, b.Get(0)); break; } k++; }
                                    break;
                                case "EditModeName":
                                    k = 0; while (k < str_Enable.Length) { if (strTem == str_Enable[k]) { arry[0] = k; BitArray b = new BitArray(arry); tmpBit.Set(1, b.Get(0)); break; } k++; }
                                    break;
                                case "EditModeNote":
                                    k = 0; while (k < str_Enable.Length) { if (strTem == str_Enable[k]) { arry[0] = k; BitArray b = new BitArray(arry); tmpBit.Set(2, b.Get(0)); break; } k++; }
                                    tmpBit.CopyTo(arry, 0);
                                    pmSave.HeaterTemp[i].propModeProp.Data = Convert.ToUInt32(arry[0].ToString());
                                    break;
                                case "ModeIndex":
                                    pmSave.HeaterTemp[i].bModeIndex = Convert.ToByte(strTem);
                                    break;
                                case "ModeLock":
                                    k = 0; while (k < str_OnOff.Length) { if (strTem == str_OnOff[k]) { pmSave.HeaterTemp[i].bModeLock = (byte)k; break; } k++; }
                                    break;
                                case "ModeDefine":
                                    k = 0; while (k < str_OnOff.Length) { if (strTem == str_OnOff[k]) { pmSave.HeaterTemp[i].bModeDefine = (byte)k; break; } k++; }
                                    break;
                                case "ModeActive":
                                    k = 0; while (k < str_OnOff.Length) { if (strTem == str_OnOff[k]) { pmSave.HeaterTemp[i].bModeActive = (byte)k; break; } k++; }
                                    break;
                                case "TemplateIndex":
                                    pmSave.HeaterTemp[i].bTemplateIndex = Convert.ToByte(strTem);
                                    break;
                                case "HeaterContrl":
                                    k = 0; while (k < str_ShortLong.Length) { if (strTem == str_ShortLong[k]) { pmSave.HeaterTemp[i].bHeaterContrl = (byte)(k + 2); break; } k++; }
                                    break;
                                case "HeaterTemperature":
                                    pmSave.HeaterTemp[i].wHeaterTemp = Convert.ToUInt16(strTem);
                                    break;
                                case "HeaterTime":
                                    pmSave.HeaterTemp[i].wHeaterTime = Convert.ToUInt16(strTem);
                                    break;
                                case "CoolingTime":
                                    pmSave.HeaterTemp[i].wCoolingTime = Convert.ToUInt16(strTem);
                                    break;
                                case "Template":
                                    Temp = new byte[8];
                                    if (strTem.Length < 8)
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(strTem), 0, Temp, 0, strTem.Length);
                                    }
                                    else
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(strTem), 0, Temp, 0, 7);
                                    }
                                    Array.Copy(Temp, 0, pmSave.HeaterTemp[i].TemplateName, 0, 8);
                                    break;
                                case "Name":
                                    Temp = new byte[8];
                                    if (strTem.Length < 8)
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(strTem), 0, Temp, 0, strTem.Length);
                                    }
                                    else
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(strTem), 0, Temp, 0, 7);
                                    }
                                    Array.Copy(Temp, 0, pmSave.HeaterTemp[i].ModeName, 0, 8);
                                    break;
                                case "Note":
                                    Temp = new byte[16];
                                    if (strTem.Length < 16)
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(strTem), 0, Temp, 0, strTem.Length);
                                    }
                                    else
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(strTem), 0, Temp, 0, 15);
                                    }
                                    Array.Copy(Temp, 0, pmSave.HeaterTemp[i].ModeNote, 0, 16);
                                    break;
                                case "Reserved[0]":
                                    pmSave.HeaterTemp[i].Reserved[0] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[1]":
                                    pmSave.HeaterTemp[i].Reserved[1] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[2]":
                                    pmSave.HeaterTemp[i].Reserved[2] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[3]":
                                    pmSave.HeaterTemp[i].Reserved[3] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[4]":
                                    pmSave.HeaterTemp[i].Reserved[4] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[5]":
                                    pmSave.HeaterTemp[i].Reserved[5] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[6]":
                                    pmSave.HeaterTemp[i].Reserved[6] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[7]":
                                    pmSave.HeaterTemp[i].Reserved[7] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[8]":
                                    pmSave.HeaterTemp[i].Reserved[8] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[9]":
                                    pmSave.HeaterTemp[i].Reserved[9] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[10]":
                                    pmSave.HeaterTemp[i].Reserved[10] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[11]":
                                    pmSave.HeaterTemp[i].Reserved[11] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[12]":
                                    pmSave.HeaterTemp[i].Reserved[12] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[13]":
                                    pmSave.HeaterTemp[i].Reserved[13] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[14]":
                                    pmSave.HeaterTemp[i].Reserved[14] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[15]":
                                    pmSave.HeaterTemp[i].Reserved[15] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[16]":
                                    pmSave.HeaterTemp[i].Reserved[16] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[17]":
                                    pmSave.HeaterTemp[i].Reserved[17] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[18]":
                                    pmSave.HeaterTemp[i].Reserved[18] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[19]":
                                    pmSave.HeaterTemp[i].Reserved[19] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[20]":
                                    pmSave.HeaterTemp[i].Reserved[20] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[21]":
                                    pmSave.HeaterTemp[i].Reserved[21] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[22]":
                                    pmSave.HeaterTemp[i].Reserved[22] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[23]":
                                    pmSave.HeaterTemp[i].Reserved[23] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[24]":
                                    pmSave.HeaterTemp[i].Reserved[24] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[25]":
                                    pmSave.HeaterTemp[i].Reserved[25] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[26]":
                                    pmSave.HeaterTemp[i].Reserved[26] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[27]":
                                    pmSave.HeaterTemp[i].Reserved[27] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[28]":
                                    pmSave.HeaterTemp[i].Reserved[28] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[29]":
                                    pmSave.HeaterTemp[i].Reserved[29] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[30]":
                                    pmSave.HeaterTemp[i].Reserved[30] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[31]":
                                    pmSave.HeaterTemp[i].Reserved[31] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[32]":
                                    pmSave.HeaterTemp[i].Reserved[32] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[33]":
                                    pmSave.HeaterTemp[i].Reserved[33] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[34]":
                                    pmSave.HeaterTemp[i].Reserved[34] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[35]":
                                    pmSave.HeaterTemp[i].Reserved[35] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[36]":
                                    pmSave.HeaterTemp[i].Reserved[36] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[37]":
                                    pmSave.HeaterTemp[i].Reserved[37] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[38]":
                                    pmSave.HeaterTemp[i].Reserved[38] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[39]":
                                    pmSave.HeaterTemp[i].Reserved[39] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[40]":
                                    pmSave.HeaterTemp[i].Reserved[40] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[41]":
                                    pmSave.HeaterTemp[i].Reserved[41] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[42]":
                                    pmSave.HeaterTemp[i].Reserved[42] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[43]":
                                    pmSave.HeaterTemp[i].Reserved[43] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[44]":
                                    pmSave.HeaterTemp[i].Reserved[44] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[45]":
                                    pmSave.HeaterTemp[i].Reserved[45] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[46]":
                                    pmSave.HeaterTemp[i].Reserved[46] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[47]":
                                    pmSave.HeaterTemp[i].Reserved[47] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[48]":
                                    pmSave.HeaterTemp[i].Reserved[48] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[49]":
                                    pmSave.HeaterTemp[i].Reserved[49] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[50]":
                                    pmSave.HeaterTemp[i].Reserved[50] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[51]":
                                    pmSave.HeaterTemp[i].Reserved[51] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[52]":
                                    pmSave.HeaterTemp[i].Reserved[52] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[53]":
                                    pmSave.HeaterTemp[i].Reserved[53] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[54]":
                                    pmSave.HeaterTemp[i].Reserved[54] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[55]":
                                    pmSave.HeaterTemp[i].Reserved[55] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[56]":
                                    pmSave.HeaterTemp[i].Reserved[56] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[57]":
                                    pmSave.HeaterTemp[i].Reserved[57] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[58]":
                                    pmSave.HeaterTemp[i].Reserved[58] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[59]":
                                    pmSave.HeaterTemp[i].Reserved[59] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[60]":
                                    pmSave.HeaterTemp[i].Reserved[60] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[61]":
                                    pmSave.HeaterTemp[i].Reserved[61] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[62]":
                                    pmSave.HeaterTemp[i].Reserved[62] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[63]":
                                    pmSave.HeaterTemp[i].Reserved[63] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[64]":
                                    pmSave.HeaterTemp[i].Reserved[64] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[65]":
                                    pmSave.HeaterTemp[i].Reserved[65] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[66]":
                                    pmSave.HeaterTemp[i].Reserved[66] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[67]":
                                    pmSave.HeaterTemp[i].Reserved[67] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[68]":
                                    pmSave.HeaterTemp[i].Reserved[68] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[69]":
                                    pmSave.HeaterTemp[i].Reserved[69] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[70]":
                                    pmSave.HeaterTemp[i].Reserved[70] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[71]":
                                    pmSave.HeaterTemp[i].Reserved[71] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[72]":
                                    pmSave.HeaterTemp[i].Reserved[72] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[73]":
                                    pmSave.HeaterTemp[i].Reserved[73] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[74]":
                                    pmSave.HeaterTemp[i].Reserved[74] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[75]":
                                    pmSave.HeaterTemp[i].Reserved[75] = Convert.ToByte(strTem);
                                    break;
                                default:
                                    break;
                                    #endregion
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
                        byte[] pb = TALNEVO.BeltarixUtils.StructToBytes(pmSave.HeaterTemp[i]);
                        pmSave.HeaterTemp[i].DataCrc = crc32c(pb, 124);
                    }
                    catch
                    {
                        ShowMsg("Data validation error");
                        return -1;
                    }
                }
            }
            return n;
        }
        private int LoadRecordGrid(DataGridView rdGrid, StorageRecord[] rf, string langFile, bool bLoadData)
        {
            rdGrid.Rows.Clear();
            if (bLoadData)
            {
                FillRecordGrid(rdGrid, rf);
                if (rdGrid.RowCount <= 0)
                {
                    rdGrid.Rows.Add();
                }
            }
            return 0;
        }

        private int FillRecordGrid(DataGridView rdGrid, StorageRecord[] rf)
        {
            tabStruct[] MyStruct = Record_Table;
            int n = 0;
            int m;
            int length = byteLength;
            int i = 0;
            while (i < length)
            {
                rdGrid.Rows.Add();
                for (m = 0; m < 21; m++)
                {
                    #region Record
                    switch (MyStruct[m].strFlag)
                    {
                        case "RecordNumber":         //  No.
                            rdGrid.Rows[i].Cells[m].Value = (i + 1).ToString();
                            break;
                        case "SplicePlace":           //Splice Place
                            rdGrid.Rows[i].Cells[m].Value = Encoding.Default.GetString(rf[i].bSplicePlace);
                            break;
                        case "LossEstimate":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bLossValue / 100.0;
                            break;
                        case "CoreAngle":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bCoreAngle / 10.0;
                            break;
                        case "LeftAngle":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bLeftAngle / 10.0;
                            break;
                        case "RightAngle":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bRightAngle / 10.0;
                            break;
                        case "CladAxisOffset":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bCladOff / 10.0;
                            break;
                        case "CoreAxisOffset":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bCoreOff / 10.0;
                            break;
                        case "LossLimit":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bLossLimit / 100.0;
                            break;
                        case "CleaveAngleLimit":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bCleaveLimit / 10.0;
                            break;
                        case "GapPosition":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bKerfOff - 50;
                            break;
                        case "Gap":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bKerfGap;
                            break;
                        case "Overlap":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bKerfOverlap;
                            break;
                        case "FiberType":                 //  Fiber Type
                            rdGrid.Rows[i].Cells[m].Value = Encoding.Default.GetString(rf[i].ModeName);
                            break;
                        case "PreheatArcValue":            //Preheat Arc
                            rdGrid.Rows[i].Cells[m].Value = rf[i].arcPreheatArc.bIntensOff.ToString() + "%";
                            break;
                        case "PreheatArcTime":
                            if (rf[i].arcPreheatArc.bTimeUnit == 0)
                            {
                                rdGrid.Rows[i].Cells[m].Value = rf[i].arcPreheatArc.wTimeCount.ToString() + "ms";
                            }
                            else
                            {
                                rdGrid.Rows[i].Cells[m].Value = rf[i].arcPreheatArc.wTimeCount.ToString() + "s";
                            }
                            break;
                        case "FuseArcValue":                        //Fuse Arc
                            rdGrid.Rows[i].Cells[m].Value = rf[i].arcFuseArc.bIntensOff.ToString() + "%";
                            break;
                        case "FuseArcTime":
                            if (rf[i].arcPreheatArc.bTimeUnit == 0)
                            {
                                rdGrid.Rows[i].Cells[m].Value = rf[i].arcFuseArc.wTimeCount.ToString() + "ms";
                            }
                            else
                            {
                                rdGrid.Rows[i].Cells[m].Value = rf[i].arcFuseArc.wTimeCount.ToString() + "s";
                            }
                            break;
                        case "SecondArcValue":                  //Second Arc
                            rdGrid.Rows[i].Cells[m].Value = rf[i].arcSecondArc.bIntensOff.ToString() + "%";
                            break;
                        case "SecondArcTime":
                            if (rf[i].arcPreheatArc.bTimeUnit == 0)
                            {
                                rdGrid.Rows[i].Cells[m].Value = rf[i].arcSecondArc.wTimeCount.ToString() + "ms";
                            }
                            else
                            {
                                rdGrid.Rows[i].Cells[m].Value = rf[i].arcSecondArc.wTimeCount.ToString() + "s";
                            }
                            break;
                        case "SpliceDate":                 // Splice Date 
                            rdGrid.Rows[i].Cells[m].Value = rf[i].clkSpliceTime.YearNum.ToString() + "-" + rf[i].clkSpliceTime.MonthNum.ToString() + "-" + rf[i].clkSpliceTime.DayNum.ToString() + " " + rf[i].clkSpliceTime.HourNum.ToString() + ":" + rf[i].clkSpliceTime.MinuteNum.ToString();
                            break;
                    }
                    #endregion
                }
                i++;
            }
            return n;
        }

        private void AddGrid(DataGridView spGrid, DataGridView htGrid, DataGridView spTempGrid, DataGridView htTempGrid, ParameterModule p, int curGrid)
        {
            switch (curGrid)
            {
                case (int)curGridView.SpliceModeGrid:
                    AddSpliceModeGrid(spGrid, p);
                    break;
                case (int)curGridView.HeaterModeGrid:
                    AddHeaterModeGrid(htGrid, p);
                    break;
                case 11:
                    AddSpliceTempGrid(spTempGrid, p);
                    break;
                case 12:
                    AddHeaterTempGrid(htTempGrid, p);
                    break;
                default:
                    break;
            }
        }
        private void AddSpliceModeGrid(DataGridView Grid, ParameterModule p)
        {
            int i;
            for (i = 0; i < SP_MODE_MAX_COL; i++)
            {
                if (p.SpliceMode[i].bModeDefine == 0)
                {
                    p.SpliceMode[i] = p.SpliceTemp[0];
                    break;
                }
            }
            if (i == SP_MODE_MAX_COL)
            {
                ShowMsg("Can not add any Splice Mode, full now!");
                return;
            }
            p.SpliceMode[i].bModeIndex = Convert.ToByte(i);
            p.SpliceMode[i].bModeLock = 0;
            FillSpModeCol(Grid, p, i);
        }
        private void AddHeaterModeGrid(DataGridView Grid, ParameterModule p)
        {
            int i;
            for (i = 0; i < HT_MODE_MAX_COL; i++)
            {
                if (p.HeaterMode[i].bModeDefine == 0)
                {
                    p.HeaterMode[i] = p.HeaterTemp[0];
                    break;
                }
            }
            if (i == HT_MODE_MAX_COL)
            {
                ShowMsg("Can not add any Heater Mode, full now!");
                return;
            }
            p.HeaterMode[i].bModeIndex = Convert.ToByte(i);
            p.HeaterMode[i].bModeLock = 0;
            FillHtModeCol(Grid, p, i);
        }
        private void AddSpliceTempGrid(DataGridView Grid, ParameterModule p)
        {
            int i;
            for (i = 0; i < SP_TEMP_MAX_COL; i++)
            {
                if (p.SpliceTemp[i].bModeDefine == 0)
                {
                    p.SpliceTemp[i] = p.SpliceTemp[0];
                    break;
                }
            }
            if (i == SP_TEMP_MAX_COL)
            {
                ShowMsg("Can not add any Splice Temp, full now!");
                return;
            }
            FillSpTempCol(Grid, p, i);
        }
        private void AddHeaterTempGrid(DataGridView Grid, ParameterModule p)
        {
            int i;
            for (i = 0; i < HT_TEMP_MAX_COL; i++)
            {
                if (p.HeaterTemp[i].bModeDefine == 0)
                {
                    p.HeaterTemp[i] = p.HeaterTemp[0];
                    break;
                }
            }
            if (i == HT_TEMP_MAX_COL)
            {
                ShowMsg("Can not add any Heater Temp, full now!");
                return;
            }
            FillHtTempCol(Grid, p, i);
        }
        private void DelGrid(DataGridView spGrid, DataGridView htGrid, DataGridView spTempGrid, DataGridView htTempGrid, ParameterModule p, int curGrid)
        {
            switch (curGrid)
            {
                case (int)curGridView.SpliceModeGrid:
                    DelSpliceModeGrid(spGrid, p);
                    break;
                case (int)curGridView.HeaterModeGrid:
                    DelHeaterModeGrid(htGrid, p);
                    break;
                case 11:
                    DelSpliceTempGrid(spTempGrid, p);
                    break;
                case 12:
                    DelHeaterTempGrid(htTempGrid, p);
                    break;
                default:
                    break;
            }
            cmb_SpMode.Visible = false;
        }
        private void DelSpliceModeGrid(DataGridView Grid, ParameterModule p)
        {
            int i = Grid.CurrentCell.ColumnIndex;
            if (i >= 0 && i < SP_MODE_MAX_COL)
            {
                p.SpliceMode[i] = new SPLICE();
            }
            FillSpModeCol(Grid, p, i);
        }
        private void DelHeaterModeGrid(DataGridView Grid, ParameterModule p)
        {
            int i = Grid.CurrentCell.ColumnIndex;
            if (i >= 0 && i < HT_MODE_MAX_COL)
            {
                p.HeaterMode[i] = new HEATER();
            }
            FillHtModeCol(Grid, p, i);
        }
        private void DelSpliceTempGrid(DataGridView Grid, ParameterModule p)
        {
            int i = Grid.CurrentCell.ColumnIndex;
            if (i >= 0 && i < SP_TEMP_MAX_COL)
            {
                p.SpliceTemp[i] = new SPLICE();
            }
            FillSpTempCol(Grid, p, i);
        }
        private void DelHeaterTempGrid(DataGridView Grid, ParameterModule p)
        {
            int i = Grid.CurrentCell.ColumnIndex;
            if (i >= 0 && i < HT_TEMP_MAX_COL)
            {
                p.HeaterTemp[i] = new HEATER();
            }
            FillHtTempCol(Grid, p, i);
        }
    }
}
