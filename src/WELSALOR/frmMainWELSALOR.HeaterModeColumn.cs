/*
 * Fills one column of a DataGridView with the fields of one heater mode record taken from a
 * parameter module. Each grid row is matched by position to an entry in HtMode_Table, and that
 * entry's strFlag string picks which field of p.HeaterMode[Cnt] goes into the cell at column Cnt.
 * Byte-array text fields are decoded to strings, flag bytes are turned into display labels through
 * lookup arrays, and numeric fields are stored as they are. A mode whose bModeDefine is zero gets
 * an entirely empty column.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace WELSALOR
{
	public partial class frmMainWELSALOR : System.Windows.Forms.Form
	{
		/// <summary>
		/// Cnt is both the grid column index and the index into p.HeaterMode. The grid therefore
		/// needs at least Cnt+1 columns, and HeaterMode at least Cnt+1 entries.
		/// </summary>
		private void FillHtModeCol(DataGridView Grid, WELSALOR.ParameterModule p, int Cnt)
		{
			// Row i of the grid is described by table[i], so the order of HtMode_Table fixes the
			// order of the rows.
			tabStruct[] table = HtMode_Table;
			// The loop is bounded by the grid's row count, not the table's length. If the grid has
			// more rows than the table has entries, table[i] throws IndexOutOfRangeException.
			for (int i = 0; i < Grid.Rows.Count; i++)
			{
				// The defined check gives the same answer on every pass. When bModeDefine is 0,
				// the else branch blanks every row, for example an empty column for an unused mode
				// slot.
				if (p.HeaterMode[Cnt].bModeDefine != 0)
				{
					// The match is an exact, case-sensitive string comparison. Table flags must be
					// spelled exactly as in these labels, including the "Heater Contrl" spelling
					// and its space. Any other flag falls through to the default case.
					switch (table[i].strFlag)
					{
						case "Template":
							// GetString decodes every byte of the array, so any zero padding in
							// the fixed-size name ends up as '\0' characters in the cell text.
							// Encoding.Default is the system ANSI code page on .NET Framework and
							// UTF-8 on .NET Core and later.
							Grid.Rows[i].Cells[Cnt].Value = System.Text.Encoding.Default.GetString(p.HeaterMode[Cnt].TemplateName);
							break;
						case "Name":
							Grid.Rows[i].Cells[Cnt].Value = System.Text.Encoding.Default.GetString(p.HeaterMode[Cnt].ModeName);
							break;
						case "Note":
							Grid.Rows[i].Cells[Cnt].Value = System.Text.Encoding.Default.GetString(p.HeaterMode[Cnt].ModeNote);
							break;
						case "Heater Contrl":
							// The control byte is shifted down by 2 before indexing str_ShortLong.
							// A value of 2 shows entry 0 and 3 shows entry 1. Values below 2, or
							// above the array's length plus 1, throw IndexOutOfRangeException.
							Grid.Rows[i].Cells[Cnt].Value = str_ShortLong[System.Convert.ToInt32(p.HeaterMode[Cnt].bHeaterContrl)-2];
							break;
						case "Heater Temp":
							// Numeric fields are stored in the cell as boxed values, not as text,
							// so the grid column's formatting decides how they are shown.
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].wHeaterTemp;
							break;
						case "Heater Time":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].wHeaterTime;
							break;
						case "Cooling Time":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].wCoolingTime;
							break;
						case "EditTemplateName":
							// The edit-permission values are used straight as an index into
							// str_Enable, so each must stay within that array's length.
							Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.HeaterMode[Cnt].propModeProp.TemplateName];
							break;
						case "EditModeName":
							// The same index rule holds here: propModeProp.ModeName must be a
							// valid position in str_Enable.
							Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.HeaterMode[Cnt].propModeProp.ModeName];
							break;
						case "EditModeNote":
							Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.HeaterMode[Cnt].propModeProp.ModeNote];
							break;
						case "ModeIndex":
							// The mode index is shown as its raw number, with no lookup.
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].bModeIndex;
							break;
						case "ModeLock":
							// The lock byte is widened to int and used as an index into str_OnOff,
							// so 0 shows entry 0 and 1 shows entry 1. Any larger value must still
							// fit within str_OnOff.
							Grid.Rows[i].Cells[Cnt].Value = str_OnOff[System.Convert.ToInt32(p.HeaterMode[Cnt].bModeLock)];
							break;
						case "ModeDefine":
							// This row is reached only when bModeDefine is nonzero, so it never
							// shows str_OnOff[0]. For example, bModeDefine 1 shows str_OnOff[1].
							Grid.Rows[i].Cells[Cnt].Value = str_OnOff[System.Convert.ToInt32(p.HeaterMode[Cnt].bModeDefine)];
							break;
						case "ModeActive":
							Grid.Rows[i].Cells[Cnt].Value = str_OnOff[System.Convert.ToInt32(p.HeaterMode[Cnt].bModeActive)];
							break;
						case "TemplateIndex":
							// The template index is shown raw, like ModeIndex.
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].bTemplateIndex;
							break;

						//Reserved Filled
						case "Reserved[0]":
							// Each "Reserved[k]" flag reads element k of the Reserved array. An
							// element is read only when its flag appears in the table, so Reserved
							// must be longer than the highest k the table lists.
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[0];
							break;
						case "Reserved[1]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[1];
							break;
						case "Reserved[2]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[2];
							break;
						case "Reserved[3]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[3];
							break;
						case "Reserved[4]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[4];
							break;
						case "Reserved[5]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[5];
							break;
						case "Reserved[6]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[6];
							break;
						case "Reserved[7]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[7];
							break;
						case "Reserved[8]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[8];
							break;
						case "Reserved[9]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[9];
							break;

						// Reserved elements 10 to 19 follow the same one-flag-per-element pattern.
						case "Reserved[10]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[10];
							break;
						case "Reserved[11]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[11];
							break;
						case "Reserved[12]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[12];
							break;
						case "Reserved[13]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[13];
							break;
						case "Reserved[14]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[14];
							break;
						case "Reserved[15]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[15];
							break;
						case "Reserved[16]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[16];
							break;
						case "Reserved[17]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[17];
							break;
						case "Reserved[18]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[18];
							break;
						case "Reserved[19]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[19];
							break;

						// Reserved elements 20 to 29 follow the same pattern.
						case "Reserved[20]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[20];
							break;
						case "Reserved[21]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[21];
							break;
						case "Reserved[22]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[22];
							break;
						case "Reserved[23]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[23];
							break;
						case "Reserved[24]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[24];
							break;
						case "Reserved[25]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[25];
							break;
						case "Reserved[26]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[26];
							break;
						case "Reserved[27]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[27];
							break;
						case "Reserved[28]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[28];
							break;
						case "Reserved[29]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[29];
							break;
				
						// Reserved elements 30 to 39 follow the same pattern.
						case "Reserved[30]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[30];
							break;
						case "Reserved[31]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[31];
							break;
						case "Reserved[32]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[32];
							break;
						case "Reserved[33]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[33];
							break;
						case "Reserved[34]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[34];
							break;
						case "Reserved[35]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[35];
							break;
						case "Reserved[36]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[36];
							break;
						case "Reserved[37]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[37];
							break;
						case "Reserved[38]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[38];
							break;
						case "Reserved[39]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[39];
							break;

						// Reserved elements 40 to 49 follow the same pattern.
						case "Reserved[40]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[40];
							break;
						case "Reserved[41]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[41];
							break;
						case "Reserved[42]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[42];
							break;
						case "Reserved[43]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[43];
							break;
						case "Reserved[44]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[44];
							break;
						case "Reserved[45]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[45];
							break;
						case "Reserved[46]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[46];
							break;
						case "Reserved[47]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[47];
							break;
						case "Reserved[48]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[48];
							break;
						case "Reserved[49]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[49];
							break;

						// Reserved elements 50 to 59 follow the same pattern.
						case "Reserved[50]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[50];
							break;
						case "Reserved[51]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[51];
							break;
						case "Reserved[52]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[52];
							break;
						case "Reserved[53]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[53];
							break;
						case "Reserved[54]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[54];
							break;
						case "Reserved[55]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[55];
							break;
						case "Reserved[56]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[56];
							break;
						case "Reserved[57]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[57];
							break;
						case "Reserved[58]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[58];
							break;
						case "Reserved[59]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[59];
							break;

						// Reserved elements 60 to 69 follow the same pattern.
						case "Reserved[60]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[60];
							break;
						case "Reserved[61]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[61];
							break;
						case "Reserved[62]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[62];
							break;
						case "Reserved[63]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[63];
							break;
						case "Reserved[64]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[64];
							break;
						case "Reserved[65]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[65];
							break;
						case "Reserved[66]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[66];
							break;
						case "Reserved[67]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[67];
							break;
						case "Reserved[68]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[68];
							break;
						case "Reserved[69]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[69];
							break;

						// The named cases stop at element 75. A table entry such as "Reserved[76]"
						// matches nothing here and is blanked by the default case.
						case "Reserved[70]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[70];
							break;
						case "Reserved[71]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[71];
							break;
						case "Reserved[72]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[72];
							break;
						case "Reserved[73]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[73];
							break;
						case "Reserved[74]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[74];
							break;
						case "Reserved[75]":
							Grid.Rows[i].Cells[Cnt].Value = p.HeaterMode[Cnt].Reserved[75];
							break;

						// An unrecognized flag gets an empty string, which also overwrites
						// whatever the cell held from an earlier fill of this column.
						default:
							// The cell is given an empty string rather than null, so it holds a
							// string value even though no field was shown.
							Grid.Rows[i].Cells[Cnt].Value = "";
							break;
					}
				}
				else
					Grid.Rows[i].Cells[Cnt].Value = "";
			}
		}
}
}
