/*
 * Moves factory parameter values between editable DataGridView grids and parameter records.
 * CheckFact_SystemGrid reads each row's first cell and converts it, using the flag in the matching
 * Factory_System_Table entry, into the system record held in pmSave. It then stores a crc32c
 * checksum of that serialized record and returns 0, or returns -1 after showing a message.
 * LoadFact_MotorGrid rebuilds the motor grid with one row per line found between two marker lines
 * of a text file. When asked, it then calls FillFact_MotorGrid, which puts each row's value from a
 * parameter record using Factory_Motor_Table. In both directions grid row i is tied to table entry
 * i, so the rows and the table must stay in the same order.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using TALNEVO;

namespace WELSALOR
{
    public partial class frmMainWELSALOR : Form
    {
        /// <summary>
        /// Copies the edited system grid into pmSave.FactroyParameter.FactorSysPar and then
        /// refreshes that record's DataCrc. The result is 0 when every row converted and the
        /// checksum was computed. It is -1 when a row failed to convert, with an input-range
        /// message, or when serializing or checksumming failed, with a validation message. The
        /// record's field values are written here; the record passed in as p is not read or changed
        /// by this code.
        /// </summary>
        int CheckFact_SystemGrid(DataGridView Grid, ParameterModule p)
        {
            // Row i of the grid is matched to tab[i] purely by position. The table must therefore
            // have at least as many entries as the grid has rows; if it has fewer, the index
            // throws and the catch below reports it as wrong input.
            tabStruct[] tab = Factory_System_Table;

            try
            {
                // Rows are processed in grid order and each one writes straight into pmSave as
                // soon as it converts. There is no separate buffer, so a later failure does not
                // undo the earlier writes.
                for (int i = 0; i < Grid.Rows.Count; i++)
                {
                    // The value is taken from the first column as text. An empty cell whose Value
                    // is null throws here and ends the loop through the catch, just like a number
                    // that cannot be parsed.
                    string s = Grid.Rows[i].Cells[0].Value.ToString();
                    // The flag from the table, not the row header text, decides which field
                    // receives the value. There is no default branch, so a row whose flag matches
                    // none of these cases is silently skipped.
                    switch (tab[i].strFlag)
                    {
                        case "Monitor Led Bright":
                            // Convert.ToUInt32 on a string accepts only whole numbers from 0 to
                            // 4294967295. Text such as "12.5" throws FormatException, and "-3"
                            // throws OverflowException; either one lands in the catch and makes
                            // the method return -1.
                            pmSave.FactroyParameter.FactorSysPar.lMonitorLedBright = Convert.ToUInt32(s);
                            break;
                        case "Lcd Brightness":
                            pmSave.FactroyParameter.FactorSysPar.lLcdBrightVal = Convert.ToUInt32(s);
                            break;
                        case "X Elec Position":
                            pmSave.FactroyParameter.FactorSysPar.lElecPosX = Convert.ToUInt32(s);
                            break;
                        case "Y Elec Position":
                            pmSave.FactroyParameter.FactorSysPar.lElecPosY = Convert.ToUInt32(s);
                            break;
                        case "X Led Value":
                            pmSave.FactroyParameter.FactorSysPar.lXLedVolt = Convert.ToUInt32(s);
                            break;
                        case "Y Led Value":
                            pmSave.FactroyParameter.FactorSysPar.lYLedVolt = Convert.ToUInt32(s);
                            break;
                        case "X Brightness":
                            pmSave.FactroyParameter.FactorSysPar.lXLightVal = Convert.ToUInt32(s);
                            break;
                        case "Y Brightness":
                            pmSave.FactroyParameter.FactorSysPar.lYLightVal = Convert.ToUInt32(s);
                            break;
                        case "X Brightness Error":
                            pmSave.FactroyParameter.FactorSysPar.lXLightErr = Convert.ToUInt32(s);
                            break;
                        case "Y Brightness Error":
                            pmSave.FactroyParameter.FactorSysPar.lYLightErr = Convert.ToUInt32(s);
                            break;
                        case "Arc cali pressure":
                            // The user types pressure with one decimal place, and it is stored in
                            // tenths. For example, "101.3" becomes 1013. Convert.ToUInt32(double)
                            // rounds to the nearest integer, with halves going to the even
                            // neighbour, so "0.25" gives 2.5 and is stored as 2. A negative input
                            // throws and returns -1.
                            pmSave.FactroyParameter.FactorSysPar.lArcCaliPress =
                                Convert.ToUInt32(Convert.ToDouble(s) * 10);
                            break;
                        case "Arc cali temp":
                            // Temperature is stored in hundredths with 10000 added, so negative
                            // readings still fit an unsigned field. For example, "23.45" becomes
                            // 2345 + 10000 = 12345, and "-25.5" becomes -2550 + 10000 = 7450.
                            // Inputs below about -100 make the sum negative, and the conversion
                            // throws.
                            pmSave.FactroyParameter.FactorSysPar.lArcCaliTemp =
                                Convert.ToUInt32(Convert.ToDouble(s) * 100 + 10000);
                            break;
                        case "Arc cali result":
                            // The result must be typed as a whole number, because Convert.ToInt32
                            // on a string rejects decimals. It is stored with 10000 added: "-37"
                            // becomes 9963 and "0" becomes 10000. An input below -10000 makes the
                            // sum negative, and ToUInt32 throws OverflowException.
                            pmSave.FactroyParameter.FactorSysPar.lArcCaliResult = Convert.ToUInt32(Convert.ToInt32(s) + 10000);
                            break;
                        case "heater Middle low":
                            pmSave.FactroyParameter.FactorSysPar.lHeatMiddleLow = Convert.ToUInt32(s);
                            break;
                        case "heater Middle high":
                            pmSave.FactroyParameter.FactorSysPar.lHeatMiddleHigh = Convert.ToUInt32(s);
                            break;
                        case "heater Border low":
                            pmSave.FactroyParameter.FactorSysPar.lHeatBorderLow = Convert.ToUInt32(s);
                            break;
                        case "heater Border high":
                            pmSave.FactroyParameter.FactorSysPar.lHeatBorderHigh = Convert.ToUInt32(s);
                            break;
                        case "Camera Adjust Flag":
                            pmSave.FactroyParameter.FactorSysPar.lCamAdjustFlag = Convert.ToUInt32(s);
                            break;
                        case "Reserved[0]":
                            // Each Reserved entry is a single byte, so Convert.ToByte accepts only
                            // whole numbers from 0 to 255. A value such as "256" or "-1" throws,
                            // and the method returns -1.
                            pmSave.FactroyParameter.FactorSysPar.Reserved[0] = Convert.ToByte(s);
                            break;
                        case "Reserved[1]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[1] = Convert.ToByte(s);
                            break;
                        case "Reserved[2]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[2] = Convert.ToByte(s);
                            break;
                        case "Reserved[3]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[3] = Convert.ToByte(s);
                            break;
                        case "Reserved[4]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[4] = Convert.ToByte(s);
                            break;
                        case "Reserved[5]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[5] = Convert.ToByte(s);
                            break;
                        case "Reserved[6]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[6] = Convert.ToByte(s);
                            break;
                        case "Reserved[7]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[7] = Convert.ToByte(s);
                            break;
                        case "Reserved[8]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[8] = Convert.ToByte(s);
                            break;
                        case "Reserved[9]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[9] = Convert.ToByte(s);
                            break;
                        case "Reserved[10]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[10] = Convert.ToByte(s);
                            break;
                        case "Reserved[11]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[11] = Convert.ToByte(s);
                            break;
                        case "Reserved[12]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[12] = Convert.ToByte(s);
                            break;
                        case "Reserved[13]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[13] = Convert.ToByte(s);
                            break;
                        case "Reserved[14]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[14] = Convert.ToByte(s);
                            break;
                        case "Reserved[15]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[15] = Convert.ToByte(s);
                            break;
                        case "Reserved[16]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[16] = Convert.ToByte(s);
                            break;
                        case "Reserved[17]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[17] = Convert.ToByte(s);
                            break;
                        case "Reserved[18]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[18] = Convert.ToByte(s);
                            break;
                        case "Reserved[19]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[19] = Convert.ToByte(s);
                            break;
                        case "Reserved[20]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[20] = Convert.ToByte(s);
                            break;
                        case "Reserved[21]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[21] = Convert.ToByte(s);
                            break;
                        case "Reserved[22]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[22] = Convert.ToByte(s);
                            break;
                        case "Reserved[23]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[23] = Convert.ToByte(s);
                            break;
                        case "Reserved[24]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[24] = Convert.ToByte(s);
                            break;
                        case "Reserved[25]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[25] = Convert.ToByte(s);
                            break;
                        case "Reserved[26]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[26] = Convert.ToByte(s);
                            break;
                        case "Reserved[27]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[27] = Convert.ToByte(s);
                            break;
                        case "Reserved[28]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[28] = Convert.ToByte(s);
                            break;
                        case "Reserved[29]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[29] = Convert.ToByte(s);
                            break;
                        case "Reserved[30]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[30] = Convert.ToByte(s);
                            break;
                        case "Reserved[31]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[31] = Convert.ToByte(s);
                            break;
                        case "Reserved[32]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[32] = Convert.ToByte(s);
                            break;
                        case "Reserved[33]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[33] = Convert.ToByte(s);
                            break;
                        case "Reserved[34]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[34] = Convert.ToByte(s);
                            break;
                        case "Reserved[35]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[35] = Convert.ToByte(s);
                            break;
                        case "Reserved[36]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[36] = Convert.ToByte(s);
                            break;
                        case "Reserved[37]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[37] = Convert.ToByte(s);
                            break;
                        case "Reserved[38]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[38] = Convert.ToByte(s);
                            break;
                        case "Reserved[39]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[39] = Convert.ToByte(s);
                            break;
                        case "Reserved[40]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[40] = Convert.ToByte(s);
                            break;
                        case "Reserved[41]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[41] = Convert.ToByte(s);
                            break;
                        case "Reserved[42]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[42] = Convert.ToByte(s);
                            break;
                        case "Reserved[43]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[43] = Convert.ToByte(s);
                            break;
                        case "Reserved[44]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[44] = Convert.ToByte(s);
                            break;
                        case "Reserved[45]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[45] = Convert.ToByte(s);
                            break;
                        case "Reserved[46]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[46] = Convert.ToByte(s);
                            break;
                        case "Reserved[47]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[47] = Convert.ToByte(s);
                            break;
                        case "Reserved[48]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[48] = Convert.ToByte(s);
                            break;
                        case "Reserved[49]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[49] = Convert.ToByte(s);
                            break;
                        case "Reserved[50]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[50] = Convert.ToByte(s);
                            break;
                        case "Reserved[51]":
                            pmSave.FactroyParameter.FactorSysPar.Reserved[51] = Convert.ToByte(s);
                            break;
                    }

                }
            }

            catch
            {
                // Any exception from the loop ends up here, whether it is a bad number, a null
                // cell or a row index past the end of the table. The rows converted before the
                // failing one keep their new values in pmSave. The checksum step is not reached,
                // so DataCrc still holds its previous value.
                ShowMsg("Input wrong, click to show the input range");
                return -1;
            }

            // The checksum runs only after every row has converted without error. Serialization
            // happens in a separate try block, so its failure shows its own message instead of the
            // input-range one.
            try
            {
                //转CRC
                byte[] data = BeltarixUtils.StructToBytes(pmSave.FactroyParameter.FactorSysPar);
                // The checksum covers only the first 124 bytes of the serialized record. If fields
                // are added, removed or resized ahead of that offset, this count must change with
                // them. It is computed from data, which is taken after the edit loop, so it
                // reflects the new values. Moving this step before the loop would store a checksum
                // for the old values.
                pmSave.FactroyParameter.FactorSysPar.DataCrc =
                    crc32c(data, 124);
            }
            catch
            {
                // This path is reached when StructToBytes or crc32c throws. At that point the
                // edited field values are already in pmSave, but DataCrc has not been updated to
                // match them.
                ShowMsg("Data validation error");
                return -1;
            }
         
            // A result of 0 means every recognised row was copied into pmSave and DataCrc was
            // recomputed from the new values.
            return 0;
        }

        /// <summary>
        /// Rebuilds the motor grid's rows from the text file langFile. Each line between the
        /// "[Table_Factory_Motor]" and "[Table_Factory_Motor_End]" markers becomes one row, and the
        /// line's text becomes that row's header. If bLoadData is true, the cells are then filled
        /// from p. The method returns 0, or -1 after showing a message when reading the file or
        /// adding rows fails.
        /// </summary>
        int LoadFact_MotorGrid(DataGridView Grid, ParameterModule p, string langFile, bool bLoadData)
        {
            // The grid is emptied before the file is opened. Each new row therefore starts at
            // index 0 and lines up with nLine. A failed load leaves the grid with no rows rather
            // than with stale ones.
            Grid.Rows.Clear();
            FileStream fs = null;
            StreamReader sr = null;
            try
            {
               // The file is opened read-only. A missing file or one that cannot be opened throws
               // at this point and is reported by the catch below.
               fs = new FileStream(langFile, FileMode.Open, FileAccess.Read);
               // The file is decoded as UTF-8, so non-ASCII header text in the file shows
               // correctly in the row headers.
               sr = new StreamReader(fs, Encoding.GetEncoding("utf-8"));
               String line;
               // doLine becomes 1 once the start marker has been seen. nLine counts the rows added
               // so far and gives the index of the row just added.
               int doLine = 0;
               int nLine = 0;
               line = sr.ReadLine();
               while (line!=null)
                {
                    // The end marker is checked before anything else, so it never becomes a row
                    // itself. If it appears before the start marker, reading stops with no rows
                    // added. If no end marker is found, every line after the start marker up to
                    // the end of the file becomes a row.
                    if (line == "[Table_Factory_Motor_End]")
                    {
                        break;
                    }
                    // Every line in the section becomes a row, including blank ones, which produce
                    // a row with an empty header. For example, a file containing the start marker,
                    // then "L clearance" and "R clearance", then the end marker, produces two rows
                    // with those two headers.
                    if (doLine == 1)
                    {
                        Grid.Rows.Add();
                        Grid.Rows[nLine].HeaderCell.Value = line;
                        nLine++;
                    }
                    // The start marker is tested after the row-adding step, so the marker line
                    // itself is not added. Only the lines after it are.
                    if (line == "[Table_Factory_Motor]")
                    {
                        doLine = 1;
                    }
                    line = sr.ReadLine();
                }

            }
            catch
            {
                // This catch covers opening, decoding and adding rows alike. Any of those failures
                // returns -1 before the data fill, so p is not read.
                ShowMsg("Open file error");
                return -1;
            }
            finally
            {
                // Closing the reader also closes the stream underneath it. The explicit stream
                // close handles the case where the stream opened but creating the reader threw.
                // Both calls are guarded against null because either object may never have been
                // created.
                if (sr != null) sr.Close();
                if (fs != null) fs.Close();
            }

            // The fill runs only after the file is closed and the rows exist. FillFact_MotorGrid
            // depends on the row count to decide how many table entries to read.
            if (bLoadData)
            {
                FillFact_MotorGrid(Grid, p);
            }

            // The result is 0 even when the markers were not found and the grid has no rows.
            return 0;
        }

        /// <summary>
        /// Writes each motor grid row's first cell from p.FactroyParameter.FactorMotorPar, matching
        /// row i to Factory_Motor_Table entry i by position. The values are stored as numbers, not
        /// text. There is no exception handling here, so a table shorter than the grid, or a null
        /// p, throws to the caller.
        /// </summary>
        void FillFact_MotorGrid(DataGridView Grid, ParameterModule p)
        {
            // As with the system table, the rows must be loaded in the same order as this table.
            // Otherwise each row shows the value for a different flag.
            tabStruct[] tab = Factory_Motor_Table;
            for (int i = 0; i < Grid.Rows.Count; i++)
            {
                // The flag from the table, not the row header, chooses the field. The header text
                // only labels the row.
                switch (tab[i].strFlag)
                {
                    case "L Press Clearance":
                        // Clearance values are shown as stored, without any scaling.
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.lLPressCl;
                        break;
                    case "R Press Clearance":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.lRPressCl;
                        break;
                    case "X Focus Clearance":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.lXFocusCl;
                        break;
                    case "Y Focus Clearance":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.lYFocusCl;
                        break;
                    case "X Aim Clearance":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.lXAlignCl;
                        break;
                    case "Y Aim Clearance":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.lYAlignCl;
                        break;
                    case "L press trans coef 1":
                        // Each transfer coefficient is stored in hundredths and shown divided by
                        // 100.0, rounded to two places. For example, a stored 1234 shows as 12.34,
                        // and a stored 5 shows as 0.05. The rounding keeps the shown value to two
                        // decimals.
                        Grid.Rows[i].Cells[0].Value = Math.Round(p.FactroyParameter.FactorMotorPar.lLPressTab[0]/100.0,2);
                        break;
                    case "L press trans coef 2":
                        Grid.Rows[i].Cells[0].Value = Math.Round(p.FactroyParameter.FactorMotorPar.lLPressTab[1]/100.0, 2);
                        break;
                    case "R press trans coef 1":
                        Grid.Rows[i].Cells[0].Value = Math.Round(p.FactroyParameter.FactorMotorPar.lRPressTab[0] / 100.0, 2);
                        break;
                    case "R press trans coef 2":
                        Grid.Rows[i].Cells[0].Value = Math.Round(p.FactroyParameter.FactorMotorPar.lRPressTab[1] / 100.0, 2);
                        break;
                    case "X focus trans coef 1":
                        Grid.Rows[i].Cells[0].Value = Math.Round(p.FactroyParameter.FactorMotorPar.lXFocusTab[0] / 100.0, 2);
                        break;
                    case "X focus trans coef 2":
                        Grid.Rows[i].Cells[0].Value = Math.Round(p.FactroyParameter.FactorMotorPar.lXFocusTab[1] / 100.0, 2);
                        break;
                    case "Y focus trans coef 1":
                        Grid.Rows[i].Cells[0].Value = Math.Round(p.FactroyParameter.FactorMotorPar.lYFocusTab[0] / 100.0, 2);
                        break;
                    case "Y focus trans coef 2":
                        Grid.Rows[i].Cells[0].Value = Math.Round(p.FactroyParameter.FactorMotorPar.lYFocusTab[1] / 100.0, 2);
                        break;
                    case "X aim trans coef 1":
                        Grid.Rows[i].Cells[0].Value = Math.Round(p.FactroyParameter.FactorMotorPar.lXAlignTab[0] / 100.0, 2);
                        break;
                    case "X aim trans coef 2":
                        Grid.Rows[i].Cells[0].Value = Math.Round(p.FactroyParameter.FactorMotorPar.lXAlignTab[1] / 100.0, 2);
                        break;
                    case "Y aim trans coef 1":
                        Grid.Rows[i].Cells[0].Value = Math.Round(p.FactroyParameter.FactorMotorPar.lYAlignTab[0] / 100.0, 2);
                        break;
                    case "Y aim trans coef 2":
                        Grid.Rows[i].Cells[0].Value = Math.Round(p.FactroyParameter.FactorMotorPar.lYAlignTab[1] / 100.0, 2);
                        break;
                    case "Reserved[0]":
                        // Reserved entries are shown as stored, one per row.
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[0];
                        break;
                    case "Reserved[1]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[1];
                        break;
                    case "Reserved[2]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[2];
                        break;
                    case "Reserved[3]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[3];
                        break;
                    case "Reserved[4]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[4];
                        break;
                    case "Reserved[5]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[5];
                        break;
                    case "Reserved[6]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[6];
                        break;
                    case "Reserved[7]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[7];
                        break;
                    case "Reserved[8]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[8];
                        break;
                    case "Reserved[9]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[9];
                        break;
                    case "Reserved[10]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[10];
                        break;
                    case "Reserved[11]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[11];
                        break;
                    case "Reserved[12]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[12];
                        break;
                    case "Reserved[13]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[13];
                        break;
                    case "Reserved[14]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[14];
                        break;
                    case "Reserved[15]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[15];
                        break;
                    case "Reserved[16]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[16];
                        break;
                    case "Reserved[17]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[17];
                        break;
                    case "Reserved[18]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[18];
                        break;
                    case "Reserved[19]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[19];
                        break;
                    case "Reserved[20]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[20];
                        break;
                    case "Reserved[21]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[21];
                        break;
                    case "Reserved[22]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[22];
                        break;
                    case "Reserved[23]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[23];
                        break;
                    case "Reserved[24]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[24];
                        break;
                    case "Reserved[25]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[25];
                        break;
                    case "Reserved[26]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[26];
                        break;
                    case "Reserved[27]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[27];
                        break;
                    case "Reserved[28]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[28];
                        break;
                    case "Reserved[29]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[29];
                        break;
                    case "Reserved[30]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[30];
                        break;
                    case "Reserved[31]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[31];
                        break;
                    case "Reserved[32]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[32];
                        break;
                    case "Reserved[33]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[33];
                        break;
                    case "Reserved[34]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[34];
                        break;
                    case "Reserved[35]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[35];
                        break;
                    case "Reserved[36]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[36];
                        break;
                    case "Reserved[37]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[37];
                        break;
                    case "Reserved[38]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[38];
                        break;
                    case "Reserved[39]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[39];
                        break;
                    case "Reserved[40]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[40];
                        break;
                    case "Reserved[41]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[41];
                        break;
                    case "Reserved[42]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[42];
                        break;
                    case "Reserved[43]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[43];
                        break;
                    case "Reserved[44]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[44];
                        break;
                    case "Reserved[45]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[45];
                        break;
                    case "Reserved[46]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[46];
                        break;
                    case "Reserved[47]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[47];
                        break;
                    case "Reserved[48]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[48];
                        break;
                    case "Reserved[49]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[49];
                        break;
                    case "Reserved[50]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[50];
                        break;
                    case "Reserved[51]":
                        Grid.Rows[i].Cells[0].Value = p.FactroyParameter.FactorMotorPar.Reserved[51];
                        break;
                    default:
                        // A flag that matches no case clears the cell instead of leaving the old
                        // value in it. This differs from the system grid check, where an unmatched
                        // flag is simply skipped.
                        Grid.Rows[i].Cells[0].Value = "";
                        break;
                }
            }
        }
    }
}
