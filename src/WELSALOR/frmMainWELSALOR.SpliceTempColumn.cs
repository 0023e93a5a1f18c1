/*
 * Renders one splice template from a ParameterModule into one column of a DataGridView, as part of
 * the main form class. FillSpTempCol walks the grid rows and pairs each row with the entry at the
 * same position in SpTemp_Table. That entry's strFlag picks which template field to show and how
 * to format it. Codes become text through the form's lookup arrays (str_Enable, str_OnOff,
 * str_SpliceType, str_AlignType, str_MsS), fixed-point fields are scaled to decimals, byte-array
 * names are decoded as text, and the rest are written as raw numbers. The grid's row order must
 * match SpTemp_Table, and the column index is also the template index.
 */
using System;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using WELSALOR;

namespace WELSALOR
{
	public partial class frmMainWELSALOR : Form
	{
		/// <summary>
		/// Cnt is both the grid column and the index into p.SpliceTemp, so column 0 shows template
		/// 0, column 1 shows template 1, and so on. The grid needs at least Cnt+1 columns and
		/// SpliceTemp at least Cnt+1 entries. Each call rewrites only this one column and leaves
		/// the others untouched.
		/// </summary>
		private void FillSpTempCol(DataGridView Grid, ParameterModule p, int Cnt)
		{
			// Row i is described by tab[i], so SpTemp_Table must have at least as many entries as
			// the grid has rows, or indexing tab[i] throws.
			tabStruct[] tab = SpTemp_Table;
			for (int i = 0; i < Grid.Rows.Count; i++)
			{
				// An undefined template (bModeDefine zero) gets a blank cell in every row,
				// including the ModeDefine row itself, so such a column shows nothing at all. The
				// test does not depend on i, so it gives the same answer on each pass of the loop.
				if (p.SpliceTemp[Cnt].bModeDefine == 0)
				{
					Grid.Rows[i].Cells[Cnt].Value = "";
					continue;
				}
				// Flags that match no case fall to the default branch and blank the cell, so a
				// table row with an unknown or misspelled flag shows empty rather than failing.
				switch (tab[i].strFlag)
				{
				case "EditTemplateName":
					// Each Edit* row shows one field of propModeProp, used directly as an index
					// into str_Enable; a value outside that array's bounds throws
					// IndexOutOfRangeException.
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.TemplateName];
					break;
				case "EditModeName":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.ModeName];
					break;
				case "EditModeNote":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.ModeNote];
					break;
				case "EditTargetLoss":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.TargetLoss];
					break;
				case "EditAlignType":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.AlignType];
					break;
				case "EditFocusRate":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.FocusRate];
					break;
				case "EditFiberMfd":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.FiberMfd];
					break;
				case "EditArcAdjust":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.ArcAdjust];
					break;
				case "EditPullTest":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.PullTest];
					break;
				case "EditEstimateOption":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.EstimateOption];
					break;
				case "EditLossLimit":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.LossLimit];
					break;
				case "EditCoreLimit":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.CoreLimit];
					break;
				case "EditCleaveLimit":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.CleaveLimit];
					break;
				case "EditKerfOption":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.KerfOption];
					break;
				case "EditClearArc":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.ClearArc];
					break;
				case "EditPreheatArc":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.PreheatArc];
					break;
				case "EditFuseArc":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.FuseArc];
					break;
				case "EditTaperArc":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.TaperArc];
					break;
				case "EditSecondArc":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.SecondArc];
					break;
				case "EditAgainArc":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.AgainArc];
					break;
				case "EditFuseExposal":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.FuseExposal];
					break;
				case "EditFuseSpeed":
					Grid.Rows[i].Cells[Cnt].Value = str_Enable[p.SpliceTemp[Cnt].propModeProp.FuseSpeed];
					break;
				case "ModeIndex":
					// Index values go into the cell as the raw field value, not as text, so the
					// cell holds a number of the field's own type.
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bModeIndex;
					break;
				case "ModeLock":
					// On/off fields are converted to int and used as a position in str_OnOff, so
					// the stored value selects the label by index. Every str_OnOff row below works
					// the same way, and an out-of-range value throws.
					Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceTemp[Cnt].bModeLock)];
					break;
				case "ModeDefine":
					Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceTemp[Cnt].bModeDefine)];
					break;
				case "ModeActive":
					Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceTemp[Cnt].bModeActive)];
					break;
				case "TemplateIndex":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bTemplateIndex;
					break;
				case "SpliceType":
					// Splice type is mapped through str_SpliceType by position, the same way the
					// alignment type uses str_AlignType below.
					Grid.Rows[i].Cells[Cnt].Value = str_SpliceType[Convert.ToInt32(p.SpliceTemp[Cnt].bSpliceType)];
					break;
				case "TargetLoss":
					// Stored in tenths: the raw value is divided by 10.0 and rounded to one
					// decimal, so a bTargetLoss of 15 displays as 1.5. The MFD, core-angle and
					// cleave-angle rows use the same scale.
					Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceTemp[Cnt].bTargetLoss) / 10.0, 1);
					break;
				case "AlignType":
					Grid.Rows[i].Cells[Cnt].Value = str_AlignType[Convert.ToInt32(p.SpliceTemp[Cnt].bAlignType)];
					break;
				case "LeftFocusRate":
					// Focus rates are shown as the raw stored value, with no scaling.
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bLeftFocus;
					break;
				case "RightFocusRate":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bRightFocus;
					break;
				case "LeftMFD":
					// Left and right MFD share the tenths scale, so a raw 96 becomes 9.6.
					Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceTemp[Cnt].bLeftMfd) / 10.0, 1);
					break;
				case "RightMFD":
					Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceTemp[Cnt].bRightMfd) / 10.0, 1);
					break;
				case "ArcAdjust":
					Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceTemp[Cnt].bArcAdjust)];
					break;
				case "PullTest":
					Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceTemp[Cnt].bPullTest)];
					break;
				case "LossEstimate":
					Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceTemp[Cnt].bLossEstimate)];
					break;
				case "MinLoss":
					// Loss values are stored in hundredths, so a raw 25 becomes 0.25 after
					// dividing by 100.0 and rounding to two decimals.
					Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceTemp[Cnt].bLossMin) / 100.0, 2);
					break;
				case "LossLimit":
					Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceTemp[Cnt].bLossLimit) / 100.0, 2);
					break;
				case "CoreAngleLimit":
					Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceTemp[Cnt].bCoreLimit) / 10.0, 1);
					break;
				case "CleaveAngleLimit":
					Grid.Rows[i].Cells[Cnt].Value = Math.Round(Convert.ToDouble(p.SpliceTemp[Cnt].bCleaveLimit) / 10.0, 1);
					break;
				case "GapPosition":
					// The display is the stored kerf offset minus 50, so a stored 50 shows 0, 45
					// shows -5 and 60 shows 10.
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bKerfOff - 50;
					break;
				case "Gap":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bKerfGap;
					break;
				case "Overlap":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bKerfOverlap;
					break;
				case "ClearArcValue":
					// Each arc stage (clear, preheat, fuse, taper, second, again) takes three
					// rows: the intensity offset as a raw number, the time-unit label from
					// str_MsS, and the raw time count.
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcClearArc.bIntensOff;
					break;
				case "ClearArcUnit":
					// bTimeUnit selects the unit label by position in str_MsS. The count in the
					// following row is not scaled by this unit.
					Grid.Rows[i].Cells[Cnt].Value = str_MsS[Convert.ToInt32(p.SpliceTemp[Cnt].arcClearArc.bTimeUnit)];
					break;
				case "ClearArcTime":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcClearArc.wTimeCount;
					break;
				case "PreheatArcValue":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcPreheatArc.bIntensOff;
					break;
				case "PreheatArcUnit":
					Grid.Rows[i].Cells[Cnt].Value = str_MsS[Convert.ToInt32(p.SpliceTemp[Cnt].arcPreheatArc.bTimeUnit)];
					break;
				case "PreheatArcTime":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcPreheatArc.wTimeCount;
					break;
				case "FuseArcValue":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcFuseArc.bIntensOff;
					break;
				case "FuseArcUnit":
					Grid.Rows[i].Cells[Cnt].Value = str_MsS[Convert.ToInt32(p.SpliceTemp[Cnt].arcFuseArc.bTimeUnit)];
					break;
				case "FuseArcTime":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcFuseArc.wTimeCount;
					break;
				case "TaperArcValue":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcTaperArc.bIntensOff;
					break;
				case "TaperArcUnit":
					Grid.Rows[i].Cells[Cnt].Value = str_MsS[Convert.ToInt32(p.SpliceTemp[Cnt].arcTaperArc.bTimeUnit)];
					break;
				case "TaperArcTime":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcTaperArc.wTimeCount;
					break;
				case "SecondArcValue":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcSecondArc.bIntensOff;
					break;
				case "SecondArcUnit":
					Grid.Rows[i].Cells[Cnt].Value = str_MsS[Convert.ToInt32(p.SpliceTemp[Cnt].arcSecondArc.bTimeUnit)];
					break;
				case "SecondArcTime":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcSecondArc.wTimeCount;
					break;
				case "AgainArcValue":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcAgainArc.bIntensOff;
					break;
				case "AgainArcUnit":
					Grid.Rows[i].Cells[Cnt].Value = str_MsS[Convert.ToInt32(p.SpliceTemp[Cnt].arcAgainArc.bTimeUnit)];
					break;
				case "AgainArcTime":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].arcAgainArc.wTimeCount;
					break;
				case "ExposalTime":
					// Exposal, fuse speed and the taper and second-arc settings below are shown as
					// stored, with no scaling. The exception is TaperEnable, which goes through
					// str_OnOff.
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bFuseExposal;
					break;
				case "FuseMotorSpeed":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bFuseSpeed;
					break;
				case "TaperEnable":
					Grid.Rows[i].Cells[Cnt].Value = str_OnOff[Convert.ToInt32(p.SpliceTemp[Cnt].bTaperEnable)];
					break;
				case "TaperMotorSpeed":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].bTaperSpeed;
					break;
				case "TaperWaitTime":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].wTaperWait;
					break;
				case "TaperLength":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].wTaperLength;
					break;
				case "SecondOnTime":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].wSecondOn;
					break;
				case "SecondOffTime":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].wSecondOff;
					break;
				case "Template":
					// The name fields are byte arrays decoded with Encoding.Default, whose code
					// page depends on the platform and runtime. GetString decodes every byte, so
					// any zero padding in the array stays in the cell text as NUL characters.
					Grid.Rows[i].Cells[Cnt].Value = Encoding.Default.GetString(p.SpliceTemp[Cnt].TemplateName);
					break;
				case "Name":
					Grid.Rows[i].Cells[Cnt].Value = Encoding.Default.GetString(p.SpliceTemp[Cnt].ModeName);
					break;
				case "Note":
					Grid.Rows[i].Cells[Cnt].Value = Encoding.Default.GetString(p.SpliceTemp[Cnt].ModeNote);
					break;
				case "Reserved[0]":
					// Reserved rows are shown raw by fixed position. Reading indices 0 through 28
					// needs Reserved to hold at least 29 elements whenever a matching row exists
					// in the table.
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[0];
					break;
				case "Reserved[1]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[1];
					break;
				case "Reserved[2]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[2];
					break;
				case "Reserved[3]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[3];
					break;
				case "Reserved[4]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[4];
					break;
				case "Reserved[5]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[5];
					break;
				case "Reserved[6]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[6];
					break;
				case "Reserved[7]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[7];
					break;
				case "Reserved[8]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[8];
					break;
				case "Reserved[9]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[9];
					break;
				case "Reserved[10]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[10];
					break;
				case "Reserved[11]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[11];
					break;
				case "Reserved[12]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[12];
					break;
				case "Reserved[13]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[13];
					break;
				case "Reserved[14]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[14];
					break;
				case "Reserved[15]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[15];
					break;
				case "Reserved[16]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[16];
					break;
				case "Reserved[17]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[17];
					break;
				case "Reserved[18]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[18];
					break;
				case "Reserved[19]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[19];
					break;
				case "Reserved[20]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[20];
					break;
				case "Reserved[21]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[21];
					break;
				case "Reserved[22]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[22];
					break;
				case "Reserved[23]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[23];
					break;
				case "Reserved[24]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[24];
					break;
				case "Reserved[25]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[25];
					break;
				case "Reserved[26]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[26];
					break;
				case "Reserved[27]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[27];
					break;
				case "Reserved[28]":
					Grid.Rows[i].Cells[Cnt].Value = p.SpliceTemp[Cnt].Reserved[28];
					break;
				// Writing an empty string here also clears any value left in this cell from an
				// earlier call, since the method writes every row of the column.
				default:
					Grid.Rows[i].Cells[Cnt].Value = "";
					break;
				}
			}
		}
	}
}
