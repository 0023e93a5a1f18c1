/*
 * Fills one column of a DataGridView with the fields of a single heater temperature entry, one row
 * per field. The meaning of row i comes from HtTemp_Table[i].strFlag, which a switch maps to a
 * field of p.HeaterTemp[Cnt]. The same Cnt picks both the grid column and the entry. Flag-like
 * fields are turned into display text by indexing the lookup arrays str_Enable, str_OnOff and
 * str_ShortLong, byte-array names are decoded to strings, and numeric fields are stored as they
 * are. An entry whose bModeDefine is zero is shown as an entirely blank column.
 */
using System;
using System.Data;
using System.Management;
using System.Text;
using System.Windows.Forms;
using NPOI.SS.UserModel;

namespace WELSALOR
{
    /// <summary>
    /// WinForm Class for WELTADOR-Data : WinForm 
    /// </summary>

    public partial class frmMainWELSALOR : Form
    {
        /// <summary>
        /// Writes cell values only and never adds rows or columns, so the grid must already have a
        /// column at index Cnt. p.HeaterTemp must hold more than Cnt entries. HtTemp_Table must
        /// have at least as many entries as the grid has rows, because row i reads tab[i]. Calling
        /// it again for the same Cnt overwrites every cell in that column.
        /// </summary>
        private void FillHtTempCol(DataGridView Grid, ParameterModule p, int Cnt)
        {
            // Rows and table entries are paired purely by position: grid row 0 uses tab[0], row 1
            // uses tab[1], and so on.
            tabStruct[] tab = HtTemp_Table;

            // In WinForms, Rows.Count includes the new-row placeholder when the grid allows adding
            // rows, so the table must also cover that last row.
            for (int i = 0; i < Grid.Rows.Count; i++)
            {
                // The check is made for every row, so a zero bModeDefine sends each row to the
                // else branch and blanks the whole column. For example, with bModeDefine 0 and ten
                // rows, all ten cells become "".
                if (p.HeaterTemp[Cnt].bModeDefine != 0)
                {
                    // Matching is exact and case-sensitive string comparison, so a flag spelled
                    // differently in the table falls to the default case and shows blank. The
                    // value a row shows depends only on its flag, not on its row number.
                    switch (tab[i].strFlag)
                    {
                        case "EditTemplateName":
                            // The property flag is used as an index into
                            // str_Enable, so its value must lie within that array's bounds or an
                            // IndexOutOfRangeException is thrown.
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.HeaterTemp[Cnt].propModeProp.TemplateName]; break;

                        // Same lookup as the template flag above, applied here to the mode name
                        // and, in the next case, to the mode note.
                        case "EditModeName":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.HeaterTemp[Cnt].propModeProp.ModeName]; break;

                        case "EditModeNote":
                            Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.HeaterTemp[Cnt].propModeProp.ModeNote]; break;

                        // Stored as the raw number rather than text, so the cells of one column
                        // hold values of different types depending on the row.
                        case "ModeIndex":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].bModeIndex; break;

                        // Convert.ToInt32 turns the field into an index whatever its declared
                        // type. For example, 0 selects str_OnOff[0] and 1 selects str_OnOff[1].
                        // Any value at or beyond the length of str_OnOff throws.
                        case "ModeLock":
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.HeaterTemp[Cnt].bModeLock)]; break;

                        // This case runs only when bModeDefine is nonzero, because of the guard
                        // above, so it can never show str_OnOff[0]. A value of 1 shows
                        // str_OnOff[1].
                        case "ModeDefine":
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.HeaterTemp[Cnt].bModeDefine)]; break;

                        case "ModeActive":
                            Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.HeaterTemp[Cnt].bModeActive)]; break;

                        case "TemplateIndex":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].bTemplateIndex; break;

                        // The stored value is offset by 2 before indexing. For example, 2 maps to
                        // str_ShortLong[0] and 3 maps to str_ShortLong[1]. Values below 2 give a
                        // negative index, which throws.
                        case "HeaterContrl":
                            Grid.Rows[i].Cells[Cnt].Value = str_ShortLong[Convert.ToInt32(p.HeaterTemp[Cnt].bHeaterContrl) - 2]; break;

                        // Temperature and the two times that follow are shown exactly as stored,
                        // with no unit conversion or scaling.
                        case "HeaterTemperature":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].wHeaterTemp; break;

                        case "HeaterTime":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].wHeaterTime; break;

                        case "CoolingTime":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].wCoolingTime; break;

                        // GetString decodes the whole byte array, including any trailing zero
                        // bytes, which stay in the string as NUL characters. Encoding.Default
                        // depends on the runtime and platform, so non-ASCII bytes may display
                        // differently on other systems. A null array makes GetString throw
                        // ArgumentNullException.
                        case "Template":
                            Grid.Rows[i].Cells[Cnt].Value = System.Text.Encoding.Default.GetString(p.HeaterTemp[Cnt].TemplateName); break;

                        // Decoded the same way as the template name, with the same handling of
                        // trailing zero bytes.
                        case "Name":
                            Grid.Rows[i].Cells[Cnt].Value = System.Text.Encoding.Default.GetString(p.HeaterTemp[Cnt].ModeName); break;

                        case "Note":
                            Grid.Rows[i].Cells[Cnt].Value = System.Text.Encoding.Default.GetString(p.HeaterTemp[Cnt].ModeNote); break;

                        // Each "Reserved[k]" flag shows element k of the Reserved array as a raw
                        // value. The array is only indexed when a row carries that flag, so a
                        // shorter array throws only on reaching a row whose index exceeds its
                        // length.
                        case "Reserved[0]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[0]; break;

                        case "Reserved[1]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[1]; break;

                        case "Reserved[2]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[2]; break;

                        case "Reserved[3]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[3]; break;

                        case "Reserved[4]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[4]; break;

                        case "Reserved[5]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[5]; break;

                        case "Reserved[6]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[6]; break;

                        case "Reserved[7]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[7]; break;

                        case "Reserved[8]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[8]; break;

                        case "Reserved[9]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[9]; break;

                        case "Reserved[10]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[10]; break;

                        case "Reserved[11]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[11]; break;

                        case "Reserved[12]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[12]; break;

                        case "Reserved[13]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[13]; break;

                        case "Reserved[14]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[14]; break;

                        case "Reserved[15]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[15]; break;

                        case "Reserved[16]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[16]; break;

                        case "Reserved[17]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[17]; break;

                        case "Reserved[18]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[18]; break;

                        case "Reserved[19]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[19]; break;

                        case "Reserved[20]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[20]; break;

                        case "Reserved[21]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[21]; break;

                        case "Reserved[22]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[22]; break;

                        case "Reserved[23]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[23]; break;

                        case "Reserved[24]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[24]; break;

                        // The cases differ only in their index, and each index matches the number
                        // written in its flag text, so their order within the switch has no
                        // effect.
                        case "Reserved[25]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[25]; break;

                        case "Reserved[26]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[26]; break;

                        case "Reserved[27]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[27]; break;

                        case "Reserved[28]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[28]; break;

                        case "Reserved[29]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[29]; break;

                        case "Reserved[30]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[30]; break;

                        case "Reserved[31]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[31]; break;

                        case "Reserved[32]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[32]; break;

                        case "Reserved[33]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[33]; break;

                        case "Reserved[34]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[34]; break;

                        case "Reserved[35]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[35]; break;

                        case "Reserved[36]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[36]; break;

                        case "Reserved[37]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[37]; break;

                        case "Reserved[38]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[38]; break;

                        case "Reserved[39]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[39]; break;

                        case "Reserved[40]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[40]; break;

                        case "Reserved[41]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[41]; break;

                        case "Reserved[42]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[42]; break;

                        case "Reserved[43]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[43]; break;

                        case "Reserved[44]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[44]; break;

                        case "Reserved[45]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[45]; break;

                        case "Reserved[46]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[46]; break;

                        case "Reserved[47]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[47]; break;

                        case "Reserved[48]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[48]; break;

                        case "Reserved[49]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[49]; break;

                        case "Reserved[50]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[50]; break;

                        case "Reserved[51]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[51]; break;

                        case "Reserved[52]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[52]; break;

                        case "Reserved[53]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[53]; break;

                        case "Reserved[54]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[54]; break;

                        case "Reserved[55]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[55]; break;

                        case "Reserved[56]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[56]; break;

                        case "Reserved[57]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[57]; break;

                        case "Reserved[58]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[58]; break;

                        case "Reserved[59]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[59]; break;

                        case "Reserved[60]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[60]; break;

                        case "Reserved[61]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[61]; break;

                        case "Reserved[62]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[62]; break;

                        case "Reserved[63]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[63]; break;

                        case "Reserved[64]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[64]; break;

                        case "Reserved[65]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[65]; break;

                        case "Reserved[66]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[66]; break;

                        case "Reserved[67]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[67]; break;

                        case "Reserved[68]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[68]; break;

                        case "Reserved[69]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[69]; break;

                        case "Reserved[70]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[70]; break;

                        case "Reserved[71]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[71]; break;

                        case "Reserved[72]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[72]; break;

                        case "Reserved[73]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[73]; break;

                        case "Reserved[74]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[74]; break;

                        // 75 is the highest index handled. A flag such as "Reserved[76]" matches
                        // no case and falls to the default branch, giving a blank cell instead of
                        // an out-of-range read.
                        case "Reserved[75]":
                            Grid.Rows[i].Cells[Cnt].Value = p.HeaterTemp[Cnt].Reserved[75]; break;

                        // Any flag not listed above, including labels for rows that carry no
                        // field, gets an empty string so that no stale value from an earlier fill
                        // remains.
                        default:
                            Grid.Rows[i].Cells[Cnt].Value = "";
                            break;
                    }
                }
                else
                {
                    // Blanks the cell even for rows whose flag names a field, so an undefined
                    // entry leaves no leftover data from a previously shown entry in this column.
                    Grid.Rows[i].Cells[Cnt].Value = "";
                }
            }
        }
    }
}
