/*
 * Moves factory motor settings between a DataGridView and parameter structures in two directions.
 * LoadFact_MotorDisGrid builds the grid's rows from the lines of one section in a text file, then
 * may call FillFact_MotorDisGrid. That method writes display values from
 * p.FactroyParameter.FactorMotorDis, removing a 10000 offset and clamping the focus limits.
 * CheckFact_MotorGrid goes the other way: it parses each row's text into
 * pmSave.FactroyParameter.FactorMotorPar, scaling the coefficients by 100, and then stores a CRC
 * over the start of the serialized struct. Both directions match grid rows to a table of flags by
 * position only. The int-returning methods report problems through ShowMsg and return -1; they
 * return 0 on success.
 */
using System;
using System.IO;
using System.Windows.Forms;
using TALNEVO;

namespace WELSALOR
{
    public partial class frmMainWELSALOR : Form
    {
        #region 工厂-电机参数表格有关函数

        //保存电机参数
        private int CheckFact_MotorGrid(DataGridView Grid, ParameterModule p)
        {
            // Row i is matched to tab[i] by position, so the rows in the language file section
            // must be in the same order as Factory_Motor_Table, and there must be no more rows
            // than table entries.
            tabStruct[] tab = Factory_Motor_Table;
            // A single try covers every row, so the first row that fails to convert stops the
            // loop. Fields written for the earlier rows stay changed in pmSave when -1 is
            // returned.
            try
            {
                //检查校验数据
                for (int i = 0; i < Grid.Rows.Count; i++)
                {
                    // Cell 0 holds the value the user typed. If the cell is empty, Value is null
                    // and ToString throws, which the catch below turns into the input-error
                    // message.
                    string strDisplay = Grid.Rows[i].Cells[0].Value.ToString();
                    // The switch is on the flag from Factory_Motor_Table at the same index, not on
                    // the row's header text. A flag that matches no case leaves that row's input
                    // unread and unchecked.
                    switch (tab[i].strFlag)
                    {
                        case "L Press Clearance":
                            // Each clearance is parsed as a whole unsigned number, so a negative
                            // value, a decimal such as "1.5" or a value above 4294967295 throws
                            // and rejects the whole save.
                            pmSave.FactroyParameter.FactorMotorPar.lLPressCl = Convert.ToUInt32(strDisplay);
                            break;
                        case "R Press Clearance":
                            pmSave.FactroyParameter.FactorMotorPar.lRPressCl = Convert.ToUInt32(strDisplay);
                            break;
                        case "X Focus Clearance":
                            pmSave.FactroyParameter.FactorMotorPar.lXFocusCl = Convert.ToUInt32(strDisplay);
                            break;
                        case "Y Focus Clearance":
                            pmSave.FactroyParameter.FactorMotorPar.lYFocusCl = Convert.ToUInt32(strDisplay);
                            break;
                        case "X Aim Clearance":
                            pmSave.FactroyParameter.FactorMotorPar.lXAlignCl = Convert.ToUInt32(strDisplay);
                            break;
                        case "Y Aim Clearance":
                            pmSave.FactroyParameter.FactorMotorPar.lYAlignCl = Convert.ToUInt32(strDisplay);
                            break;
                        case "L press trans coef 1":
                            // Each coefficient is typed as a decimal and stored in hundredths. For
                            // example, "1.25" becomes 125.0 and is stored as 125. Convert.ToUInt32
                            // rounds a double to the nearest integer (halves to even), so "0.125"
                            // gives 12.5 and is stored as 12. A negative result throws.
                            pmSave.FactroyParameter.FactorMotorPar.lLPressTab[0] = Convert.ToUInt32(Convert.ToDouble(strDisplay) * 100);
                            break;
                        case "L press trans coef 2":
                            pmSave.FactroyParameter.FactorMotorPar.lLPressTab[1] = Convert.ToUInt32(Convert.ToDouble(strDisplay) * 100);
                            break;
                        case "R press trans coef 1":
                            // The R press, focus and aim coefficients below use the same
                            // hundredths scaling, each into index 0 or 1 of its own two-entry
                            // table.
                            pmSave.FactroyParameter.FactorMotorPar.lRPressTab[0] = Convert.ToUInt32(Convert.ToDouble(strDisplay) * 100);
                            break;
                        case "R press trans coef 2":
                            pmSave.FactroyParameter.FactorMotorPar.lRPressTab[1] = Convert.ToUInt32(Convert.ToDouble(strDisplay) * 100);
                            break;
                        case "X focus trans coef 1":
                            pmSave.FactroyParameter.FactorMotorPar.lXFocusTab[0] = Convert.ToUInt32(Convert.ToDouble(strDisplay) * 100);
                            break;
                        case "X focus trans coef 2":
                            pmSave.FactroyParameter.FactorMotorPar.lXFocusTab[1] = Convert.ToUInt32(Convert.ToDouble(strDisplay) * 100);
                            break;
                        case "Y focus trans coef 1":
                            pmSave.FactroyParameter.FactorMotorPar.lYFocusTab[0] = Convert.ToUInt32(Convert.ToDouble(strDisplay) * 100);
                            break;
                        case "Y focus trans coef 2":
                            pmSave.FactroyParameter.FactorMotorPar.lYFocusTab[1] = Convert.ToUInt32(Convert.ToDouble(strDisplay) * 100);
                            break;
                        case "X aim trans coef 1":
                            pmSave.FactroyParameter.FactorMotorPar.lXAlignTab[0] = Convert.ToUInt32(Convert.ToDouble(strDisplay) * 100);
                            break;
                        case "X aim trans coef 2":
                            pmSave.FactroyParameter.FactorMotorPar.lXAlignTab[1] = Convert.ToUInt32(Convert.ToDouble(strDisplay) * 100);
                            break;
                        case "Y aim trans coef 1":
                            pmSave.FactroyParameter.FactorMotorPar.lYAlignTab[0] = Convert.ToUInt32(Convert.ToDouble(strDisplay) * 100);
                            break;
                        case "Y aim trans coef 2":
                            pmSave.FactroyParameter.FactorMotorPar.lYAlignTab[1] = Convert.ToUInt32(Convert.ToDouble(strDisplay) * 100);
                            break;
                        case "Reserved[0]":
                            // Reserved slots are single bytes, so only whole numbers from 0 to 255
                            // are accepted; anything else throws and goes to the catch.
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[0] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[1]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[1] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[2]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[2] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[3]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[3] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[4]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[4] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[5]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[5] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[6]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[6] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[7]":
                            // Each Reserved[n] flag writes only index n. A slot whose flag is
                            // missing from the table keeps whatever pmSave already held.
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[7] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[8]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[8] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[9]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[9] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[10]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[10] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[11]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[11] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[12]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[12] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[13]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[13] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[14]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[14] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[15]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[15] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[16]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[16] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[17]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[17] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[18]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[18] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[19]":
                            // The byte range applies to every reserved slot alike. The cases run
                            // up to index 51, so the Reserved array must have at least 52 entries
                            // for these rows.
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[19] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[20]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[20] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[21]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[21] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[22]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[22] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[23]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[23] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[24]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[24] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[25]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[25] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[26]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[26] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[27]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[27] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[28]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[28] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[29]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[29] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[30]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[30] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[31]":
                            // These cases differ only in the index they write. Adding a slot means
                            // adding a matching case here and a matching flag in
                            // Factory_Motor_Table.
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[31] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[32]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[32] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[33]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[33] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[34]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[34] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[35]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[35] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[36]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[36] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[37]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[37] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[38]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[38] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[39]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[39] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[40]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[40] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[41]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[41] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[42]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[42] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[43]":
                            // This catch covers any failure in the loop: conversion errors,
                            // overflow, null cells, and a grid with more rows than
                            // Factory_Motor_Table has entries.
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[43] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[44]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[44] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[45]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[45] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[46]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[46] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[47]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[47] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[48]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[48] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[49]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[49] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[50]":
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[50] = Convert.ToByte(strDisplay);
                            break;
                        case "Reserved[51]":
                            // This is the last reserved case. Rows past index 51 with a Reserved
                            // flag would match nothing here and be skipped.
                            pmSave.FactroyParameter.FactorMotorPar.Reserved[51] = Convert.ToByte(strDisplay);
                            break;
                    }
                }

            }
            catch
            {
                // The message is the same for every kind of conversion failure. The row and the
                // exact cause are not reported.
                ShowMsg("Input wrong, click to show the input range");
                return -1;
            }

            // The checksum is computed only after every row has parsed, so it covers the values
            // just written into pmSave.
            try
            {
                // The struct is serialized to bytes so the checksum sees the same layout the
                // struct has in memory.
                byte[] data = BeltarixUtils.StructToBytes(pmSave.FactroyParameter.FactorMotorPar);
                // Only the first 31 * 4 = 124 bytes are checksummed. The serialized struct must
                // therefore be at least 124 bytes long, and the fields that count must lie inside
                // that prefix. The result is stored in DataCrc on the struct itself.
                pmSave.FactroyParameter.FactorMotorPar.DataCrc = crc32c(data, 31 * 4);
            }
            catch
            {
                // Any failure while serializing or computing the checksum ends up here. The field
                // values parsed above are already in pmSave at this point.
                ShowMsg("Data validation error");
                return -1;
            }
            // A return of 0 means every row parsed and DataCrc was updated. The caller still has
            // to send or save pmSave itself.
            return 0;
        }

        //载入电机位置等参数表格初始化
        private int LoadFact_MotorDisGrid(DataGridView Grid, ParameterModule p, string langFile, bool bLoadData)
        {
            // Existing rows are removed first. Row indexes then start at 0, which lets the loop
            // below address each new row as Grid.Rows[i].
            Grid.Rows.Clear();
            // The streams are declared outside the try so the finally block can close whichever of
            // them was opened, even when the open or a read fails.
            FileStream fs = null;
            StreamReader sr = null;

            // Any failure to open or read langFile is caught below and reported as one "Open file
            // error".
            try
            {
                //打开文件
                fs = new FileStream(langFile, FileMode.Open, FileAccess.Read);
                // The file is read as UTF-8, so the row captions may contain non-ASCII text.
                sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));

                string strLine;
                // This is a priming read. The loop then reads the next line at its end, and a null
                // result means end of file.
                strLine = sr.ReadLine();
                //是否已进入"Table_Factory_MotorDis"段
                int nPage = 0;
                //表格索引
                int i = 0;
                // Without an end marker, the loop runs to the end of the file, and every line
                // after the start marker becomes a row.
                while (strLine != null)
                {
                    //跳出界限
                    if (strLine == "[Table_Factory_MotorDis_End]")
                        break;

                    // nPage is tested before the marker check below. The start marker line itself
                    // is therefore not added, and only the lines after it become rows.
                    if (nPage == 1)																			//读取"Table_Factory_MotorDis"
                    {
                        // Every line in the section adds a row, blank lines included. This keeps
                        // row i lined up with entry i of Factory_MotorDis_Table, which
                        // FillFact_MotorDisGrid relies on.
                        Grid.Rows.Add();
                        // The line text becomes the row header shown to the user. The value goes
                        // in cell 0, filled later.
                        Grid.Rows[i].HeaderCell.Value = strLine;			//Table_Factory_MotorDis内容
                        i++;
                    }

                    // Once the start marker is seen, nPage stays 1 for the rest of the loop, so
                    // reading continues until the end marker or end of file.
                    if (strLine == "[Table_Factory_MotorDis]")												//记录"Table_Factory_MotorDis"所在行
                        nPage = 1;
                    // The next line is read only after both checks above, so a line never counts
                    // both as a marker and as a row.
                    strLine = sr.ReadLine();
                }
            }
            catch
            {
                // Rows added before the failure stay in the grid, and no values are filled because
                // the method returns here.
                ShowMsg("Open file error");
                return -1;
            }
            finally
            {
                // The reader is closed before the FileStream it wraps. The null checks cover a
                // failure in the FileStream constructor, where neither stream was created.
                if (sr != null)
                    sr.Close();
                if (fs != null)
                    fs.Close();
            }


            // With bLoadData false, only the row captions are built and cell 0 stays empty. This
            // lets a caller show the layout without values.
            if (bLoadData)
            {
                //加载实际数据
                FillFact_MotorDisGrid(Grid, p);
            }
            // A return of 0 means the file was read. It does not say that any rows were found or
            // filled.
            return 0;
        }

        //填充电机位置参数等
        private void FillFact_MotorDisGrid(DataGridView Grid, ParameterModule p)
        {
            //获取表格行
            tabStruct[] tab = Factory_MotorDis_Table;

            // Row i is matched to Factory_MotorDis_Table[i] by position alone. A grid with more
            // rows than the table has entries throws here, and this method does not catch it.
            for (int i = 0; i < Grid.Rows.Count; i++)
            {

                // The flag comes from the table, not from the row header read from the file. The
                // two lists must be in the same order for values to land under the right captions.
                string strFlag = tab[i].strFlag;
                switch (strFlag)
                {
                    case "L Press Home Pos":
                        // Home positions are stored with 10000 added so that they are never
                        // negative. The conversion to int allows a signed result: a stored 9500
                        // shows as -500 and a stored 10300 as 300.
                        Grid.Rows[i].Cells[0].Value = (Convert.ToInt32(p.FactroyParameter.FactorMotorDis.lLPressHome) - 10000);
                        break;

                    case "R Press Home Pos":
                        Grid.Rows[i].Cells[0].Value = (Convert.ToInt32(p.FactroyParameter.FactorMotorDis.lRPressHome) - 10000);
                        break;

                    case "X Focus Home Pos":
                        Grid.Rows[i].Cells[0].Value = (Convert.ToInt32(p.FactroyParameter.FactorMotorDis.lXFocusHome) - 10000);
                        break;

                    case "Y Focus Home Pos":
                        Grid.Rows[i].Cells[0].Value = (Convert.ToInt32(p.FactroyParameter.FactorMotorDis.lYFocusHome) - 10000);
                        break;

                    case "X Aim Home Pos":
                        Grid.Rows[i].Cells[0].Value = (Convert.ToInt32(p.FactroyParameter.FactorMotorDis.lXAlignHome) - 10000);
                        break;

                    case "Y Aim Home Pos":
                        Grid.Rows[i].Cells[0].Value = (Convert.ToInt32(p.FactroyParameter.FactorMotorDis.lYAlignHome) - 10000);
                        break;

                    case "L Press Max Dis":
                        // This subtraction has no int conversion, so it is unsigned whenever the
                        // field is unsigned. A stored 12500 shows as 2500.
                        Grid.Rows[i].Cells[0].Value = (p.FactroyParameter.FactorMotorDis.lLPressMax - 10000u);
                        break;

                    case "R Press Max Dis":
                        Grid.Rows[i].Cells[0].Value = (p.FactroyParameter.FactorMotorDis.lRPressMax - 10000u);
                        break;

                    case "X Focus Max Dis":
                        {
                            uint ulTemp = 0;
                            // The flag value 90 decides which half of the 32-bit field is read.
                            // Both halves hold an offset value, so one field can carry two limits.
                            if (p.MachineParameter.bFocMotAlterFlag == 90)
                            {
                                // With the flag at 90, the high 16 bits are used. For example, a
                                // stored 0x3A98_2710 gives 0x3A98 = 15000.
                                ulTemp = p.FactroyParameter.FactorMotorDis.lXFocusMax >> 16;
                            }
                            else
                            {
                                // Otherwise, the low 16 bits are used. The same stored 0x3A98_2710
                                // gives 0x2710 = 10000.
                                ulTemp = p.FactroyParameter.FactorMotorDis.lXFocusMax & 0xFFFF;
                            }

                            // The offset is removed and the result is capped at 6000. For example,
                            // 15000 shows 5000, and 17000 gives 7000, which is shown as 6000. A
                            // half below 10000 wraps around in unsigned subtraction, so it also
                            // shows as 6000.
                            Grid.Rows[i].Cells[0].Value = ((ulTemp - 10000u) > 6000u) ? 6000u : (ulTemp - 10000u);
                        }
                        break;

                    case "Y Focus Max Dis":
                        {
                            uint ulTemp;
                            if (p.MachineParameter.bFocMotAlterFlag == 90)
                            {
                                ulTemp = p.FactroyParameter.FactorMotorDis.lYFocusMax >> 16;
                            }
                            else
                            {
                                ulTemp = p.FactroyParameter.FactorMotorDis.lYFocusMax & 0xFFFF;
                            }
                            // The Y focus maximum uses the same half-selection and the same 6000
                            // cap as X.
                            Grid.Rows[i].Cells[0].Value = ((ulTemp - 10000u) > 6000u) ? 6000u : (ulTemp - 10000u);
                        }
                        break;

                    case "X Aim Max Dis":
                        // The aim maximums use the plain unsigned offset removal, with no cap,
                        // like the press maximums.
                        Grid.Rows[i].Cells[0].Value = (p.FactroyParameter.FactorMotorDis.lXAlignMax - 10000u);
                        break;

                    case "Y Aim Max Dis":
                        Grid.Rows[i].Cells[0].Value = (p.FactroyParameter.FactorMotorDis.lYAlignMax - 10000u);
                        break;

                    case "L Press Min Dis":
                        // Press minimums use the signed form, so a stored value below 10000 shows
                        // as negative.
                        Grid.Rows[i].Cells[0].Value = (Convert.ToInt32(p.FactroyParameter.FactorMotorDis.lLPressMin) - 10000);
                        break;

                    case "R Press Min Dis":
                        Grid.Rows[i].Cells[0].Value = (Convert.ToInt32(p.FactroyParameter.FactorMotorDis.lRPressMin) - 10000);
                        break;

                    case "X Focus Min Dis":
                        {
                            uint ulTemp;
							// The focus minimums use the same half-selection by the flag value 90
							// as the focus maximums.
							if (p.MachineParameter.bFocMotAlterFlag == 90)
							{
								ulTemp = p.FactroyParameter.FactorMotorDis.lXFocusMin >> 16; 
							}
							else
							{
								ulTemp = p.FactroyParameter.FactorMotorDis.lXFocusMin & 0xFFFF;
							}
                            // The value is cast to int before subtracting, so the result can go
                            // below zero, and it is floored at -600. For example, 9700 shows -300,
                            // and 9000 gives -1000, which is shown as -600.
                            Grid.Rows[i].Cells[0].Value = ((int)ulTemp - 10000) < -600 ? -600 : ((int)ulTemp - 10000);
                        }
                        break;

                    case "Y Focus Min Dis":
                        {
                            uint ulTemp;
							if (p.MachineParameter.bFocMotAlterFlag == 90)
							{
								ulTemp = p.FactroyParameter.FactorMotorDis.lYFocusMin >> 16; 
							}
							else
							{
								ulTemp = p.FactroyParameter.FactorMotorDis.lYFocusMin & 0xFFFF;
							}
                            // The Y focus minimum uses the same signed conversion and the same
                            // -600 floor as X.
                            Grid.Rows[i].Cells[0].Value = ((int)ulTemp - 10000) < -600 ? -600 : ((int)ulTemp - 10000);
                        }
                        break;

                    case "X Aim Min Dis":
                        // Aim minimums, like the home positions, use the signed offset removal
                        // with no clamp.
                        Grid.Rows[i].Cells[0].Value = (Convert.ToInt32(p.FactroyParameter.FactorMotorDis.lXAlignMin) - 10000);
                        break;

                    case "Y Aim Min Dis":
                        Grid.Rows[i].Cells[0].Value = (Convert.ToInt32(p.FactroyParameter.FactorMotorDis.lYAlignMin) - 10000);
                        break;

                    case "Reserved[0]":
                        // Reserved slots are shown as raw stored values, with no offset and no
                        // scaling.
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[0];
                        break;

                    case "Reserved[1]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[1];
                        break;

                    case "Reserved[2]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[2];
                        break;

                    case "Reserved[3]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[3];
                        break;

                    case "Reserved[4]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[4];
                        break;

                    case "Reserved[5]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[5];
                        break;

                    case "Reserved[6]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[6];
                        break;

                    case "Reserved[7]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[7];
                        break;

                    case "Reserved[8]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[8];
                        break;

                    case "Reserved[9]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[9];
                        break;

                    case "Reserved[10]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[10];
                        break;

                    case "Reserved[11]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[11];
                        break;

                    case "Reserved[12]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[12];
                        break;

                    case "Reserved[13]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[13];
                        break;

                    case "Reserved[14]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[14];
                        break;

                    case "Reserved[15]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[15];
                        break;

                    case "Reserved[16]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[16];
                        break;

                    case "Reserved[17]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[17];
                        break;

                    case "Reserved[18]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[18];
                        break;

                    case "Reserved[19]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[19];
                        break;

                    case "Reserved[20]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[20];
                        break;

                    case "Reserved[21]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[21];
                        break;

                    case "Reserved[22]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[22];
                        break;

                    case "Reserved[23]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[23];
                        break;

                    case "Reserved[24]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[24];
                        break;

                    case "Reserved[25]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[25];
                        break;

                    case "Reserved[26]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[26];
                        break;

                    case "Reserved[27]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[27];
                        break;

                    case "Reserved[28]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[28];
                        break;

                    case "Reserved[29]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[29];
                        break;

                    case "Reserved[30]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[30];
                        break;

                    case "Reserved[31]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[31];
                        break;

                    case "Reserved[32]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[32];
                        break;

                    case "Reserved[33]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[33];
                        break;

                    case "Reserved[34]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[34];
                        break;

                    case "Reserved[35]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[35];
                        break;

                    case "Reserved[36]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[36];
                        break;

                    case "Reserved[37]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[37];
                        break;

                    case "Reserved[38]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[38];
                        break;

                    case "Reserved[39]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[39];
                        break;

                    case "Reserved[40]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[40];
                        break;

                    case "Reserved[41]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[41];
                        break;

                    case "Reserved[42]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[42];
                        break;

                    case "Reserved[43]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[43];
                        break;

                    case "Reserved[44]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[44];
                        break;

                    case "Reserved[45]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[45];
                        break;

                    case "Reserved[46]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[46];
                        break;

                    case "Reserved[47]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[47];
                        break;

                    case "Reserved[48]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[48];
                        break;

                    case "Reserved[49]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[49];
                        break;

                    case "Reserved[50]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[50];
                        break;

                    case "Reserved[51]":
                        // This is the last reserved case; index 51 must exist in
                        // FactorMotorDis.Reserved.
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorDis.Reserved[51];
                        break;

                    default:
                        // A row whose table flag matches no case shows an empty cell instead of
                        // keeping an old value.
                        Grid.Rows[i].Cells[0].Value = "";
                        break;
                }
            }
        }
        #endregion
    }
}
