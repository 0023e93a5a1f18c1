/*
 * Moves two factory settings tables between the form's grids and their backing data.
 * CheckFact_MotorDisGrid reads each edited motor distance row and stores it in
 * pmSave.FactroyParameter.FactorMotorDis. It picks the field for row i by the label in
 * Factory_MotorDis_Table[i].strFlag, then refreshes the structure's DataCrc checksum.
 * LoadFact_CameraGrid rebuilds the camera grid's row headers from a marked section of a UTF-8 text
 * file and can then hand the grid to FillFact_CameraGrid for its values. Both methods report
 * problems through ShowMsg and return 0 on success or -1 on failure.
 */
using System;
using System.Text;
using System.Windows.Forms;
using TALNEVO;
using System.IO;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.Util;
using System.Management;
using NPOI.SS.Util;


namespace WELSALOR
{
    public partial class frmMainWELSALOR : Form
    {
 

        /// <summary>
        /// Copies each grid row into one field of pmSave.FactroyParameter.FactorMotorDis, then
        /// recomputes the structure's checksum. Values are written straight into pmSave as each row
        /// is parsed. Returns 0 when every row parsed and the checksum was stored, otherwise -1
        /// after showing a message.
        /// </summary>
        private int CheckFact_MotorDisGrid(DataGridView Grid, ParameterModule p)
        {           
            
            // Every row's reading and conversion share this one try, so the first bad row ends the
            // whole loop.
            try
            {
                // The grid's row count drives the loop, and row i is matched to entry i of
                // Factory_MotorDis_Table, so the grid rows must stay in the table's order.
                for (int i = 0; i < Grid.Rows.Count; i++)
                {
                    // Only the first cell is read. An empty cell value makes ToString throw, and
                    // empty or non-numeric text makes the later Convert calls throw; both cases
                    // reach the catch below.
                    string strTemp = Grid.Rows[i].Cells[0].Value.ToString();
                    // The case is chosen by the table's label for this row, not by any text in the
                    // grid itself.
                    switch (Factory_MotorDis_Table[i].strFlag)
                    {
                        case "L Press Home Pos":
                            // Home positions are parsed as signed numbers and 10000 is added
                            // before the unsigned conversion. For example, "-250" stores 9750 and
                            // "1200" stores 11200, and anything below -10000 throws.
                            pmSave.FactroyParameter.FactorMotorDis.lLPressHome = Convert.ToUInt32(Convert.ToInt32(strTemp) + 10000);
                            break;
                        case "R Press Home Pos":
                            pmSave.FactroyParameter.FactorMotorDis.lRPressHome = Convert.ToUInt32(Convert.ToInt32(strTemp) + 10000);
                            break;
                        case "X Focus Home Pos":
                            pmSave.FactroyParameter.FactorMotorDis.lXFocusHome = Convert.ToUInt32(Convert.ToInt32(strTemp) + 10000);
                            break;
                        case "Y Focus Home Pos":
                            pmSave.FactroyParameter.FactorMotorDis.lYFocusHome = Convert.ToUInt32(Convert.ToInt32(strTemp) + 10000);
                            break;
                        case "X Aim Home Pos":
                            pmSave.FactroyParameter.FactorMotorDis.lXAlignHome = Convert.ToUInt32(Convert.ToInt32(strTemp) + 10000);
                            break;
                        case "Y Aim Home Pos":
                            pmSave.FactroyParameter.FactorMotorDis.lYAlignHome = Convert.ToUInt32(Convert.ToInt32(strTemp) + 10000);
                            break;

                        case "L Press Max Dis":
                            // Max distances are parsed directly as unsigned, so a leading minus
                            // sign throws instead of being offset. For example, "500" stores
                            // 10500.
                            pmSave.FactroyParameter.FactorMotorDis.lLPressMax = Convert.ToUInt32(strTemp) + 10000;
                            break;
                        case "R Press Max Dis":
                            pmSave.FactroyParameter.FactorMotorDis.lRPressMax = Convert.ToUInt32(strTemp) + 10000;
                            break;
                        case "X Focus Max Dis":
                            {
                                // The offset value is built first and then merged into only one
                                // 16-bit half of the existing field.
                                uint U32_XFocusMax = Convert.ToUInt32(strTemp) + 10000;
                                // When bFocMotAlterFlag is 90, the new value goes into the upper
                                // 16 bits; otherwise it goes into the lower 16 bits, and the other
                                // half is always kept. For example, with the field at 0x00002710,
                                // input "500" (10500 = 0x2904) and flag 90 give 0x29042710.
                                if (pmSave.MachineParameter.bFocMotAlterFlag == 90)
                                {

                                    // Keeps the current lower half so the value stored there under
                                    // the other flag setting survives the shift below.
                                    uint Temp = (pmSave.FactroyParameter.FactorMotorDis.lXFocusMax & 0xFFFF);
                                    U32_XFocusMax = U32_XFocusMax << 16;
                                    U32_XFocusMax = U32_XFocusMax | Temp;
                                }
                                else
                                {
                                    // Keeps the current upper half. For example, with the field at
                                    // 0x29042710 and input "0" (10000 = 0x2710), the result is
                                    // 0x29040000 | 0x2710 = 0x29042710.
                                    uint Temp = (pmSave.FactroyParameter.FactorMotorDis.lXFocusMax & 0xFFFF0000);
                                    U32_XFocusMax = U32_XFocusMax | Temp;


                                }
                                // The combined word is written back only after both halves are
                                // merged, because the kept half was read from this same field.
                                pmSave.FactroyParameter.FactorMotorDis.lXFocusMax = U32_XFocusMax;
                            }
                            break;
                        case "Y Focus Max Dis":
                            {
                                uint U32_YFocusMax = Convert.ToUInt32(strTemp) + 10000;
                                // The Y focus max uses the same half-word packing as X, chosen by
                                // the same flag.
                                if (pmSave.MachineParameter.bFocMotAlterFlag == 90)
                                {

                                    uint Temp = (pmSave.FactroyParameter.FactorMotorDis.lYFocusMax & 0xFFFF);
                                    U32_YFocusMax = U32_YFocusMax << 16;
                                    U32_YFocusMax = U32_YFocusMax | Temp;

                                }
                                else
                                {
                                    uint Temp = (pmSave.FactroyParameter.FactorMotorDis.lYFocusMax & 0xFFFF0000);
                                    U32_YFocusMax = U32_YFocusMax | Temp;

                                }
                                pmSave.FactroyParameter.FactorMotorDis.lYFocusMax = U32_YFocusMax;
                            }
                            break;
                        case "X Aim Max Dis":
                            pmSave.FactroyParameter.FactorMotorDis.lXAlignMax = Convert.ToUInt32(strTemp) + 10000;
                            break;
                        case "Y Aim Max Dis":
                            pmSave.FactroyParameter.FactorMotorDis.lYAlignMax = Convert.ToUInt32(strTemp) + 10000;
                            break;

                        case "L Press Min Dis":
                            // Min distances, like home positions, are parsed as signed numbers
                            // before the 10000 offset, so "-10000" stores 0.
                            pmSave.FactroyParameter.FactorMotorDis.lLPressMin = Convert.ToUInt32(Convert.ToInt32(strTemp) + 10000);
                            break;
                        case "R Press Min Dis":
                            pmSave.FactroyParameter.FactorMotorDis.lRPressMin = Convert.ToUInt32(Convert.ToInt32(strTemp) + 10000);
                            break;
                        case "X Focus Min Dis":
                            {

                                // Like the other min fields, a value below -10000 makes
                                // Convert.ToUInt32 throw, as does the Y focus min below.
                                uint U32_XFocusMin = Convert.ToUInt32(Convert.ToInt32(strTemp) + 10000);
                                // Same packing as the max fields. For example, "-100" becomes 9900
                                // (0x26AC), which goes into the upper half when the flag is 90 and
                                // into the lower half otherwise.
                                if (pmSave.MachineParameter.bFocMotAlterFlag == 90)
                                {

                                    uint Temp = (pmSave.FactroyParameter.FactorMotorDis.lXFocusMin & 0xFFFF);
                                    U32_XFocusMin = U32_XFocusMin << 16;
                                    U32_XFocusMin = U32_XFocusMin | Temp;

                                }
                                else
                                {
                                    uint Temp = (pmSave.FactroyParameter.FactorMotorDis.lXFocusMin & 0xFFFF0000);
                                    U32_XFocusMin = U32_XFocusMin | Temp;

                                }
                                pmSave.FactroyParameter.FactorMotorDis.lXFocusMin = U32_XFocusMin;
                            }
                            break;
                        case "Y Focus Min Dis":
                            {
                                // The Y focus min follows the X focus min: signed parse, 10000
                                // offset, and the half chosen by bFocMotAlterFlag.
                                uint U32_YFocusMin = Convert.ToUInt32(Convert.ToInt32(strTemp) + 10000);
                                if (pmSave.MachineParameter.bFocMotAlterFlag == 90)
                                {

                                    uint Temp = (pmSave.FactroyParameter.FactorMotorDis.lYFocusMin & 0xFFFF);
                                    U32_YFocusMin = U32_YFocusMin << 16;
                                    U32_YFocusMin = U32_YFocusMin | Temp;

                                }
                                else
                                {
                                    uint Temp = (pmSave.FactroyParameter.FactorMotorDis.lYFocusMin & 0xFFFF0000);
                                    U32_YFocusMin = U32_YFocusMin | Temp;

                                }
                                pmSave.FactroyParameter.FactorMotorDis.lYFocusMin = U32_YFocusMin;
                            }
                            break;
                        case "X Aim Min Dis":
                            // Both aim min values are signed and offset like the other min fields.
                            pmSave.FactroyParameter.FactorMotorDis.lXAlignMin = Convert.ToUInt32(Convert.ToInt32(strTemp) + 10000);
                            break;
                        case "Y Aim Min Dis":
                            pmSave.FactroyParameter.FactorMotorDis.lYAlignMin = Convert.ToUInt32(Convert.ToInt32(strTemp) + 10000);
                            break;

               
                        // Each reserved slot from 0 to 51 has its own case and takes a value from
                        // 0 to 255; any other text throws and stops the loop.
                        case "Reserved[0]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[0] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[1]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[1] = Convert.ToByte(strTemp);
                            break;
                        case "Reserved[2]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[2] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[3]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[3] = Convert.ToByte(strTemp);
                            break;
                        case "Reserved[4]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[4] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[5]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[5] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[6]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[6] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[7]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[7] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[8]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[8] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[9]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[9] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[10]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[10] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[11]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[11] = Convert.ToByte(strTemp);
                            break;
                        case "Reserved[12]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[12] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[13]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[13] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[14]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[14] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[15]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[15] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[16]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[16] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[17]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[17] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[18]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[18] = Convert.ToByte(strTemp);
                            break;
                        case "Reserved[19]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[19] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[20]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[20] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[21]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[21] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[22]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[22] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[23]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[23] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[24]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[24] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[25]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[25] = Convert.ToByte(strTemp);
                            break;
                        case "Reserved[26]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[26] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[27]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[27] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[28]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[28] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[29]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[29] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[30]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[30] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[31]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[31] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[32]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[32] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[33]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[33] = Convert.ToByte(strTemp);
                            break;
                        case "Reserved[34]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[34] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[35]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[35] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[36]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[36] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[37]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[37] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[38]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[38] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[39]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[39] = Convert.ToByte(strTemp);
                            break;
                        case "Reserved[40]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[40] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[41]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[41] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[42]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[42] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[43]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[43] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[44]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[44] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[45]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[45] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[46]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[46] = Convert.ToByte(strTemp);
                            break;
                        case "Reserved[47]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[47] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[48]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[48] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[49]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[49] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[50]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[50] = Convert.ToByte(strTemp);
                            break;

                        case "Reserved[51]":
                            pmSave.FactroyParameter.FactorMotorDis.Reserved[51] = Convert.ToByte(strTemp);
                            break;



                        // A label that matches no case leaves the structure untouched for that
                        // row, although its cell was still read above.
                        default:
                            break;
                    }

                }
            }
            catch
            {
                // Rows handled before the failing one are already written into pmSave and are not
                // undone. The checksum is not recomputed on this path.
                ShowMsg("Input wrong, click to show the input range");
                return -1;
            }
            // The checksum runs only after the loop has finished, so DataCrc reflects every field
            // written above; computing it earlier would leave it describing stale contents.
            try
            {
                {
                    // Serialises the structure's current field values into a byte array for the
                    // checksum.
                    byte[] buff = BeltarixUtils.StructToBytes(pmSave.FactroyParameter.FactorMotorDis);
                    // crc32c is run over the first 124 bytes of that buffer, and the result is
                    // stored in the structure's DataCrc field.
                    pmSave.FactroyParameter.FactorMotorDis.DataCrc = crc32c(buff, 124);



                }


            }
            catch
            {
                // A serialisation or checksum failure also returns -1, but the field values parsed
                // above stay in pmSave.
                ShowMsg("Data validation error");
                return -1;
            }

            // Reaching here means every row parsed and the checksum was refreshed.
            return 0;

        }

        /// <summary>
        /// Makes one camera grid row for each line between "[Table_Factory_Camera]" and
        /// "[Table_Factory_Camera_End]" in langFile and uses that line as the row's header text.
        /// For example, the lines "x", "[Table_Factory_Camera]", "Gain", "Exposure",
        /// "[Table_Factory_Camera_End]" give two rows headed Gain and Exposure. Values are filled
        /// only when bLoadData is true.
        /// </summary>
        private int LoadFact_CameraGrid(DataGridView Grid, ParameterModule p, string langFile, bool bLoadData)
        {
            // Rows are cleared first so the row counter starting at 0 lines up with the rows added
            // below. After a read failure the grid stays empty or only partly built.
            Grid.Rows.Clear();

            FileStream file = null;
            StreamReader reader = null;
            try
            {

                // Opening read-only with FileMode.Open throws when the file does not exist, which
                // leads to the catch below.
                file = new FileStream(langFile, FileMode.Open, FileAccess.Read);
                // Lines are decoded as UTF-8, so non-ASCII header text in the file shows
                // correctly.
                reader = new StreamReader(file, System.Text.Encoding.GetEncoding("utf-8"));


                string newStr = reader.ReadLine();
                // flag stays 0 until the start marker is seen. row counts the rows added so far
                // and indexes the newest one.
                int flag = 0, row = 0;
                while (newStr != null)
                {
                    // The end marker is checked first so it never becomes a row. Without an end
                    // marker, every line up to the end of the file is added. An end marker seen
                    // before the start marker stops reading with no rows added.
                    if (newStr == "[Table_Factory_Camera_End]")
                    {
                        break;
                    }
                    // This test runs before the start-marker test below, so the marker line itself
                    // is skipped and only the lines after it are added.
                    if (flag == 1)
                    {
                        Grid.Rows.Add();

                        // The header is the raw line, so blank lines become rows with empty
                        // headers and surrounding spaces are kept.
                        Grid.Rows[row].HeaderCell.Value = newStr;
                        row++;

                    }
                    // The marker must match the whole line exactly. A second copy of the marker
                    // after the first is added as an ordinary row, because flag is already 1.
                    if (newStr == "[Table_Factory_Camera]")
                    {
                        flag = 1;
                    }
                    // Reads the next line. ReadLine returns null at the end of the file, which
                    // ends the loop.
                    newStr = reader.ReadLine();
                }
            }
            catch
            {
                // The finally block below still closes the reader and the file before -1 is
                // returned.
                ShowMsg("Open file error");
                return -1;
            }

            finally
            {
                // Both objects are null-checked because an exception can happen before either one
                // is created. The reader is closed before the file stream it wraps.
                if (reader != null)
                    reader.Close();
                if (file != null)
                    file.Close();

            }


            // Skipped after a read failure, since the catch has already returned. When bLoadData
            // is false, the grid keeps only its header labels.
            if (bLoadData)
            {
                // Runs only after the file is closed and all rows exist, so the filling step sees
                // the full set of rows.
                FillFact_CameraGrid(Grid, p);
            }

            // 0 is also returned when the start marker never appears and the grid is left with no
            // rows.
            return 0;

        }

    }   //class
} //namespace
