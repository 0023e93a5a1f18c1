/*
 * Moves splice and heater mode parameters between DataGridView editors and in-memory parameter
 * structures for the save menu. CheckSpliceModeGrid reads each defined splice mode column and uses
 * SpMode_Table to pick the pmSave.SpliceMode field each row feeds. It converts the cell text
 * through lookup lists, numeric scaling and fixed-length byte copies, then stamps a CRC over each
 * serialized mode. LoadHeaterModeGrid rebuilds the heater grid's row headers from a marked section
 * of a UTF-8 language file, sized by iUserType, and can then call FillHeaterModeGrid to fill each
 * heater column through FillHtModeCol. Both grid methods report problems through ShowMsg and
 * return -1, or return 0 on success.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Management;
using System.Text;
using System.Windows.Forms;
using TALNEVO;
namespace WELSALOR
{
    public partial class frmMainWELSALOR : System.Windows.Forms.Form
    {
        #region Parameter Save Menu

        /// <summary>
        /// Check Splice mode grid and store valid data to pmSave.
        /// </summary>
        /// <param name="Grid">Grid to check</param>
        /// <param name="p">struct to save</param>
        /// <returns>0 on success, -1 on error</returns>
        private int CheckSpliceModeGrid(System.Windows.Forms.DataGridView Grid, ParameterModule p)
        {
            // i walks mode columns, k walks grid rows and j indexes the lookup lists. The
            // one-element iValue buffer is used both to turn a lookup index into a BitArray and to
            // receive the packed property bits.
            int i, j;
            // Row k of the grid is read according to entry k of SpMode_Table, so the grid's row
            // order must match the table. A grid with more rows than the table has entries throws
            // IndexOutOfRangeException, which the outer catch reports as wrong input.
            tabStruct[] tab = SpMode_Table;
            byte[] strTemplate;
            String strValue;
            int[] iValue = new int[1];
            // Every conversion failure below stops the whole scan at the first bad cell:
            // non-numeric text, a value out of byte or ushort range, a checked-cast overflow or a
            // null cell. Modes in earlier columns keep their new values and CRC in pmSave.
            try
            {
                // Column i of the grid holds splice mode i. If a defined mode has no matching grid
                // column, Cells[i] throws and the outer catch reports bad input.
                for (i = 0; i < SP_MODE_MAX_COL; i++)
                {
                    // Undefined modes (bModeDefine 0 as currently held in pmSave) are skipped
                    // completely: their cells are not read and their CRC is not recomputed. The
                    // test uses the stored value, so editing this column's ModeDefine row does not
                    // change whether the same column is read in this call.
                    if (pmSave.SpliceMode[i].bModeDefine != 0)
                    {
                        BitArray tempBit;
                        // Fresh 32-bit, all-false accumulator for this mode's Edit* rows. Bits
                        // whose row is absent, or whose text matches no entry of str_Enable, stay
                        // 0.
                        BitArray propBit = new BitArray(32, false);
                        // Each row k supplies one field of mode i from cell [k, i].
                        for (int k = 0; k < Grid.Rows.Count; k++)
                        {
                            // Value.ToString() throws on a cell with no value, and that is
                            // reported as wrong input.
                            strValue = Grid.Rows[k].Cells[i].Value.ToString();

                            // Rows whose table flag matches none of the cases are read but change
                            // nothing.
                            switch (tab[k].strFlag)
                            {
                                // Fixed 8-byte text field. A string shorter than 8 characters is
                                // copied whole, and a longer one is cut to 7 bytes. Because the
                                // new buffer starts zeroed, the last byte stays 0. For example
                                // "SM1" gives three bytes followed by five zeros, while
                                // "ABCDEFGHIJ" keeps "ABCDEFG" plus a zero.
                                case "Template":
                                    strTemplate = new byte[8];
                                    if (strValue.Length < 8)
                                    {
                                        Array.Copy(System.Text.Encoding.Default.GetBytes(strValue), 0, strTemplate, 0, strValue.Length);
                                    }
                                    else
                                    {
                                        Array.Copy(System.Text.Encoding.Default.GetBytes(strValue), 0, strTemplate, 0, 7);
                                    }
                                    Array.Copy(strTemplate, 0, pmSave.SpliceMode[i].TemplateName, 0, 8);
                                    break;
                                // Same 8-byte, at-most-7-byte rule as the template name, written
                                // into ModeName.
                                case "Name":
                                    strTemplate = new byte[8];
                                    if (strValue.Length < 8)
                                    {
                                        Array.Copy(System.Text.Encoding.Default.GetBytes(strValue), 0, strTemplate, 0, strValue.Length);
                                    }
                                    else
                                    {
                                        Array.Copy(System.Text.Encoding.Default.GetBytes(strValue), 0, strTemplate, 0, 7);
                                    }
                                    Array.Copy(strTemplate, 0, pmSave.SpliceMode[i].ModeName, 0, 8);
                                    break;
                                // 16-byte variant: up to 15 bytes of text are kept and the zeroed
                                // buffer leaves the tail 0. For example, a 20-character note keeps
                                // its first 15 bytes.
                                case "Note":
                                    strTemplate = new byte[16];
                                    if (strValue.Length < 16)
                                    {
                                        Array.Copy(System.Text.Encoding.Default.GetBytes(strValue), 0, strTemplate, 0, strValue.Length);
                                    }
                                    else
                                    {
                                        Array.Copy(System.Text.Encoding.Default.GetBytes(strValue), 0, strTemplate, 0, 15);
                                    }
                                    Array.Copy(strTemplate, 0, pmSave.SpliceMode[i].ModeNote, 0, 16);
                                    break;
                                // Text-to-index lookup: the position of the matching entry in
                                // str_SpliceDomain is stored as a byte. When nothing matches, the
                                // loop ends without writing, so the field keeps whatever pmSave
                                // already held.
                                case "SpliceDomain":
                                    for (j = 0; j < str_SpliceDomain.Length; j++)
                                    {
                                        if (strValue == str_SpliceDomain[j])
                                        {
                                            pmSave.SpliceMode[i].SpliceDomain = (byte)(j);
                                            break;
                                        }
                                    }
                                    break;
                                case "Splice Type":
                                    for (j = 0; j < str_SpliceType.Length; j++)
                                    {
                                        if (strValue == str_SpliceType[j])
                                        {
                                            pmSave.SpliceMode[i].bSpliceType = (byte)(j);
                                            break;
                                        }
                                    }
                                    break;
                                case "Target Loss":
                                    pmSave.SpliceMode[i].bTargetLoss = checked((byte)(Convert.ToDouble(strValue) * 10));
                                    break;
                                case "Align Type":
                                    for (j = 0; j < str_AlignType.Length; j++)
                                    {
                                        if (strValue == str_AlignType[j])
                                        {
                                            pmSave.SpliceMode[i].bAlignType = (byte)(j);
                                            break;
                                        }
                                    }
                                    break;
                                // Integer fields use Convert.ToByte, which throws on text that is
                                // not a whole number in 0..255 instead of wrapping. For example,
                                // "3.5" or "300" both fail the save.
                                case "Left Focus Rate":
                                    pmSave.SpliceMode[i].bLeftFocus = Convert.ToByte(strValue);
                                    break;
                                case "Right Focus Rate":
                                    pmSave.SpliceMode[i].bRightFocus = Convert.ToByte(strValue);
                                    break;
                                // MFD values use the same ×10 scaling and truncation: "10.5" is
                                // stored as 105, and 25.6 or more overflows.
                                case "Left MFD":
                                    pmSave.SpliceMode[i].bLeftMfd = checked((byte)(Convert.ToDouble(strValue) * 10));
                                    break;
                                case "Right MFD":
                                    pmSave.SpliceMode[i].bRightMfd = checked((byte)(Convert.ToDouble(strValue) * 10));
                                    break;
                                // On/off rows store the index of the matching str_OnOff entry, so
                                // the order of that list decides the byte written: the first entry
                                // gives 0 and the second gives 1.
                                case "Arc Adjust":
                                    for (j = 0; j < str_OnOff.Length; j++)
                                    {
                                        if (strValue == str_OnOff[j])
                                        {
                                            pmSave.SpliceMode[i].bArcAdjust = (byte)(j);
                                            break;
                                        }
                                    }
                                    break;
                                case "Pull Test":
                                    for (j = 0; j < str_OnOff.Length; j++)
                                    {
                                        if (strValue == str_OnOff[j])
                                        {
                                            pmSave.SpliceMode[i].bPullTest = (byte)(j);
                                            break;
                                        }
                                    }
                                    break;
                                case "Loss Estimate":
                                    for (j = 0; j < str_OnOff.Length; j++)
                                    {
                                        if (strValue == str_OnOff[j])
                                        {
                                            pmSave.SpliceMode[i].bLossEstimate = (byte)(j);
                                            break;
                                        }
                                    }
                                    break;
                                // Loss values are scaled by 100 and rounded before the checked
                                // cast, so a binary fraction just under the intended value still
                                // lands on it. "0.29" * 100 is 28.999999999999996 and rounds to
                                // 29, where truncation would give 28. A result that rounds above
                                // 255, such as "2.56", overflows.
                                case "Min Loss":
                                    pmSave.SpliceMode[i].bLossMin = checked((byte)Math.Round(Convert.ToDouble(strValue) * 100));
                                    break;
                                case "Loss Limit":
                                    pmSave.SpliceMode[i].bLossLimit = checked((byte)Math.Round(Convert.ToDouble(strValue) * 100));
                                    break;
                                // Angle limits are scaled by 10 and truncated, e.g. "1.5" is
                                // stored as 15.
                                case "Core Angle Limit":
                                    pmSave.SpliceMode[i].bCoreLimit = checked((byte)(Convert.ToDouble(strValue) * 10));
                                    break;
                                case "Cleave Angle Limit":
                                    pmSave.SpliceMode[i].bCleaveLimit = checked((byte)(Convert.ToDouble(strValue) * 10));
                                    break;
                                // Signed offset stored with a bias of 50 so negative inputs fit a
                                // byte: "-10" becomes 40 and "0" becomes 50. The checked cast
                                // throws for inputs below -50 or above 205, and Convert.ToInt32
                                // rejects non-integer text.
                                case "Gap Position":
                                    pmSave.SpliceMode[i].bKerfOff = checked((byte)(Convert.ToInt32(strValue) + 50));
                                    break;
                                case "Gap":
                                    pmSave.SpliceMode[i].bKerfGap = Convert.ToByte(strValue);
                                    break;
                                case "Overlap":
                                    pmSave.SpliceMode[i].bKerfOverlap = Convert.ToByte(strValue);
                                    break;
                                // Each arc stage has an intensity byte (bIntensOff) and a 16-bit
                                // time (wTimeCount). The time rows accept 0..65535 through
                                // Convert.ToUInt16.
                                case "Clear Arc Value":
                                    pmSave.SpliceMode[i].arcClearArc.bIntensOff = Convert.ToByte(strValue);
                                    break;
                                case "Clear Arc Time":
                                    pmSave.SpliceMode[i].arcClearArc.wTimeCount = Convert.ToUInt16(strValue);
                                    break;
                                case "Preh Arc Value":
                                    pmSave.SpliceMode[i].arcPreheatArc.bIntensOff = Convert.ToByte(strValue);
                                    break;
                                case "Preh Arc Time":
                                    pmSave.SpliceMode[i].arcPreheatArc.wTimeCount = Convert.ToUInt16(strValue);
                                    break;
                                case "Fuse Arc Value":
                                    pmSave.SpliceMode[i].arcFuseArc.bIntensOff = Convert.ToByte(strValue);
                                    break;
                                case "Fuse Arc Time":
                                    pmSave.SpliceMode[i].arcFuseArc.wTimeCount = Convert.ToUInt16(strValue);
                                    break;
                                case "Taper Arc Value":
                                    pmSave.SpliceMode[i].arcTaperArc.bIntensOff = Convert.ToByte(strValue);
                                    break;
                                case "Taper Arc Time":
                                    pmSave.SpliceMode[i].arcTaperArc.wTimeCount = Convert.ToUInt16(strValue);
                                    break;
                                case "Second Arc Value":
                                    pmSave.SpliceMode[i].arcSecondArc.bIntensOff = Convert.ToByte(strValue);
                                    break;
                                case "Second Arc Time":
                                    pmSave.SpliceMode[i].arcSecondArc.wTimeCount = Convert.ToUInt16(strValue);
                                    break;
                                case "Again Arc Value":
                                    pmSave.SpliceMode[i].arcAgainArc.bIntensOff = Convert.ToByte(strValue);
                                    break;
                                case "Again Arc Time":
                                    pmSave.SpliceMode[i].arcAgainArc.wTimeCount = Convert.ToUInt16(strValue);
                                    break;
                                case "Exposal Time":
                                    pmSave.SpliceMode[i].bFuseExposal = Convert.ToByte(strValue);
                                    break;
                                case "Fuse Motor Speed":
                                    pmSave.SpliceMode[i].bFuseSpeed = Convert.ToByte(strValue);
                                    break;
                                // Enable flag uses the same str_OnOff index lookup, leaving the
                                // field unchanged when the text is not in the list.
                                case "Taper Enable":
                                    for (j = 0; j < str_OnOff.Length; j++)
                                    {
                                        if (strValue == str_OnOff[j])
                                        {
                                            pmSave.SpliceMode[i].bTaperEnable = (byte)(j);
                                            break;
                                        }
                                    }
                                    break;
                                case "Taper Motor Speed":
                                    pmSave.SpliceMode[i].bTaperSpeed = Convert.ToByte(strValue);
                                    break;
                                // Taper and second-arc timings are 16-bit fields, so values up to
                                // 65535 are accepted.
                                case "Taper Wait Time":
                                    pmSave.SpliceMode[i].wTaperWait = Convert.ToUInt16(strValue);
                                    break;
                                case "Taper Length":
                                    pmSave.SpliceMode[i].wTaperLength = Convert.ToUInt16(strValue);
                                    break;
                                case "Second On Time":
                                    pmSave.SpliceMode[i].wSecondOn = Convert.ToUInt16(strValue);
                                    break;
                                case "Second Off Time":
                                    pmSave.SpliceMode[i].wSecondOff = Convert.ToUInt16(strValue);
                                    break;
                                #region Bitmap property
                                // Edit* rows each own one bit of the mode's property word, from
                                // bit 0 (EditTemplateName) up to bit 21 (EditFuseSpeed). The
                                // matched str_Enable index is wrapped in a BitArray and only its
                                // lowest bit is copied. So index 1 sets the bit, index 0 clears
                                // it, and any higher index contributes only whether it is odd.
                                case "EditTemplateName":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            // new BitArray(int[]) places the least significant bit
                                            // of iValue[0] at position 0, which Get(0) reads.
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(0, tempBit.Get(0));

                                            break;
                                        }
                                    }
                                    break;
                                case "EditModeName":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(1, tempBit.Get(0));

                                            break;
                                        }
                                    }
                                    break;
                                case "EditModeNote":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(2, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditTargetLoss":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(3, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditAlignType":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(4, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditFocusRate":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(5, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditFiberMfd":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(6, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditArcAdjust":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(7, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditPullTest":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(8, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditEstimateOption":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(9, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditLossLimit":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(10, tempBit.Get(0));

                                            break;
                                        }
                                    }
                                    break;
                                case "EditCoreLimit":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(11, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditCleaveLimit":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(12, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditKerfOption":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(13, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditClearArc":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(14, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditPreheatArc":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(15, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditFuseArc":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(16, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditTaperArc":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(17, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditSecondArc":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(18, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditAgainArc":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(19, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditFuseExposal":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(20, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                // EditFuseSpeed sets bit 21 and is also the row that publishes the
                                // word. The accumulated bits are packed and stored here, so every
                                // other Edit* row must come before it in the grid; Edit* rows
                                // after it change propBit without reaching Data. If the grid has
                                // no EditFuseSpeed row, propModeProp.Data is left as it was.
                                case "EditFuseSpeed":
                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (strValue == str_Enable[j])
                                        {
                                            iValue[0] = j;
                                            tempBit = new BitArray(iValue);
                                            propBit.Set(21, tempBit.Get(0));
                                            break;
                                        }
                                    }
                                    // CopyTo packs bit n of propBit into bit n of iValue[0],
                                    // overwriting the lookup index held there. For example, bits 0
                                    // and 2 set give 5.
                                    propBit.CopyTo(iValue, 0);
                                    // The int goes through its decimal text into UInt32. Only bits
                                    // 0 to 21 can be set, so the value is never negative.
                                    pmSave.SpliceMode[i].propModeProp.Data = Convert.ToUInt32(iValue[0].ToString());
                                    break;
                                #endregion
                                // Bookkeeping fields of the mode record are also taken from the
                                // grid, so these rows must hold valid byte text too or the whole
                                // check fails.
                                case "ModeIndex":
                                    pmSave.SpliceMode[i].bModeIndex = Convert.ToByte(strValue);
                                    break;
                                case "ModeLock":
                                    for (j = 0; j < str_OnOff.Length; j++)
                                    {
                                        if (strValue == str_OnOff[j])
                                        {
                                            pmSave.SpliceMode[i].bModeLock =(byte)( j);
                                            break;
                                        }
                                    }
                                    break;
                                // Writing bModeDefine changes the stored flag, which governs
                                // whether this column is processed in later calls, but not in this
                                // one.
                                case "ModeDefine":
                                    for (j = 0; j < str_OnOff.Length; j++)
                                    {
                                        if (strValue == str_OnOff[j])
                                        {
                                            pmSave.SpliceMode[i].bModeDefine = (byte)(j);
                                            break;
                                        }
                                    }
                                    break;
                                case "ModeActive":
                                    for (j = 0; j < str_OnOff.Length; j++)
                                    {
                                        if (strValue == str_OnOff[j])
                                        {
                                            pmSave.SpliceMode[i].bModeActive = (byte)(j);
                                            break;
                                        }
                                    }
                                    break;
                                // Template index is a plain byte in 0..255, parsed like the other
                                // integer rows.
                                case "TemplateIndex":
                                    pmSave.SpliceMode[i].bTemplateIndex = Convert.ToByte(strValue);
                                    break;
                                // Reserved bytes 0 to 28 are copied one-to-one from their rows. A
                                // value outside 0..255 fails the check like any other field.
                                case "Reserved[0]":
                                    pmSave.SpliceMode[i].Reserved[0] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[1]":
                                    pmSave.SpliceMode[i].Reserved[1] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[2]":
                                    pmSave.SpliceMode[i].Reserved[2] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[3]":
                                    pmSave.SpliceMode[i].Reserved[3] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[4]":
                                    pmSave.SpliceMode[i].Reserved[4] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[5]":
                                    pmSave.SpliceMode[i].Reserved[5] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[6]":
                                    pmSave.SpliceMode[i].Reserved[6] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[7]":
                                    pmSave.SpliceMode[i].Reserved[7] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[8]":
                                    pmSave.SpliceMode[i].Reserved[8] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[9]":
                                    pmSave.SpliceMode[i].Reserved[9] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[10]":
                                    pmSave.SpliceMode[i].Reserved[10] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[11]":
                                    pmSave.SpliceMode[i].Reserved[11] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[12]":
                                    pmSave.SpliceMode[i].Reserved[12] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[13]":
                                    pmSave.SpliceMode[i].Reserved[13] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[14]":
                                    pmSave.SpliceMode[i].Reserved[14] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[15]":
                                    pmSave.SpliceMode[i].Reserved[15] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[16]":
                                    pmSave.SpliceMode[i].Reserved[16] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[17]":
                                    pmSave.SpliceMode[i].Reserved[17] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[18]":
                                    pmSave.SpliceMode[i].Reserved[18] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[19]":
                                    pmSave.SpliceMode[i].Reserved[19] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[20]":
                                    pmSave.SpliceMode[i].Reserved[20] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[21]":
                                    pmSave.SpliceMode[i].Reserved[21] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[22]":
                                    pmSave.SpliceMode[i].Reserved[22] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[23]":
                                    pmSave.SpliceMode[i].Reserved[23] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[24]":
                                    pmSave.SpliceMode[i].Reserved[24] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[25]":
                                    pmSave.SpliceMode[i].Reserved[25] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[26]":
                                    pmSave.SpliceMode[i].Reserved[26] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[27]":
                                    pmSave.SpliceMode[i].Reserved[27] = Convert.ToByte(strValue);
                                    break;
                                case "Reserved[28]":
                                    pmSave.SpliceMode[i].Reserved[28] = Convert.ToByte(strValue);
                                    break;
                            }
                        }

                        // A separate try gives serialization or CRC failures their own message
                        // instead of the input-range one.
                        try
                        {
                            // Runs after every row of this column has been written, so the CRC
                            // covers the final field values. Any later change to SpliceMode[i]
                            // would leave DataCrc out of date.
                            byte[] bSpMode = BeltarixUtils.StructToBytes(pmSave.SpliceMode[i]);
                            // crc32c covers the first 124 bytes of the serialized record, and the
                            // result is stored back into the same record.
                            pmSave.SpliceMode[i].DataCrc = crc32c(bSpMode, 124);
                        }
                        catch
                        {
                            // Returns at once, so columns after this one are not processed.
                            ShowMsg("Data validation error");
                            return -1;
                        }
                    }
                }
            }
            catch
            {
                // One message covers every parse, range and lookup failure; the offending cell is
                // not identified.
                ShowMsg("Input wrong, click to show the input range");
                return -1;
            }
            // Reached only when every defined mode column converted fully and received its CRC.
            return 0;
        }
        /// <summary>
        /// Load Heater mode Header from language file.
        /// </summary>
        /// <param name="Grid">Grid to load</param>
        /// <param name="p">struct to save</param>
        /// <param name="langFile">Language file path</param>
        /// <param name="bLoadData">Flag for load data from struct to grid</param>
        /// <returns>0 on success, -1 on error</returns>
        private int LoadHeaterModeGrid(System.Windows.Forms.DataGridView Grid, ParameterModule p, String langFile, Boolean bLoadData)
        {
            // Starting from an empty grid keeps iInsertIndex equal to the index of each row added
            // below. The rows are cleared even if the file then fails to open.
            Grid.Rows.Clear();

            System.IO.FileStream fs = null;
            System.IO.StreamReader sr = null;
            try
            {
                // A missing or unreadable langFile throws here and is reported as an open error.
                fs = new System.IO.FileStream(langFile, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                sr = new System.IO.StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));
                String thisLine = sr.ReadLine();
                // setFlag becomes 1 once the [HtMode_Menu] marker has been seen, and every later
                // line becomes a row header. iInsertIndex counts the rows added.
                int setFlag = 0;
                int iInsertIndex = 0;
                while (thisLine != null)
                {
                    // Technician and Operator users get only the basic section. Reading stops at
                    // [HtMode_Menu_End], so that line and everything after it are not shown.
                    if (iUserType == (int)UserType.U_Technician || iUserType == (int)UserType.U_Operator)
                    {
                        if (thisLine == "[HtMode_Menu_End]")
                            break;
                    }
                    else if (iUserType == (int)UserType.U_Lorlevan || iUserType == (int)UserType.U_Super)
                    {
                        // Lorlevan and Super users step over the [HtMode_Menu_End] line by reading
                        // the next one. The extended rows that follow are therefore added too.
                        if (thisLine == "[HtMode_Menu_End]")
                            thisLine = sr.ReadLine();

                        // The extended section's end marker stops the loop and is never added as a
                        // row.
                        if (thisLine == "[HtMode_Ex_Menu_End]")
                            break;
                    }

                    // Lines before the start marker are skipped. For a user type outside the four
                    // handled above, no end marker is checked, so every following line up to end
                    // of file becomes a row, markers included.
                    if (setFlag == 1)
                    {
                        Grid.Rows.Add();
                        // The language line becomes the row's header text; this method writes no
                        // cell values into the row.
                        Grid.Rows[iInsertIndex].HeaderCell.Value = thisLine;
                        iInsertIndex++;
                    }

                    // The marker is tested after the add step, so the [HtMode_Menu] line itself
                    // never becomes a row. A file without the marker adds no rows, and the method
                    // still returns 0.
                    if (thisLine == "[HtMode_Menu]")
                        setFlag = 1;

               
                    //read next line
                    thisLine = sr.ReadLine();
                }
            }
            catch
            {
                // Any exception while opening or reading, including one from adding rows, returns
                // -1 without filling data. Rows already added stay in the grid.
                ShowMsg("Open file error");
                return -1;
            }
            finally
            {
                // Reader and stream are closed on both success and error. The null checks cover a
                // failure before either one was created.
                if (sr != null)
                    sr.Close();
                if (fs != null)
                    fs.Close();
            }
            // Data is filled only after the headers were rebuilt without error, because the error
            // path has already returned.
            if (bLoadData)
                FillHeaterModeGrid(Grid, p);

            return 0;
        }

        /// <summary>
        /// Fills the heater grid column by column, calling FillHtModeCol for columns 0 through
        /// HT_MODE_MAX_COL - 1 with the same grid and parameter module.
        /// </summary>
        private void FillHeaterModeGrid(System.Windows.Forms.DataGridView Grid, ParameterModule p)
        {
            for (int k = 0; k < HT_MODE_MAX_COL; k++)
            {
                FillHtModeCol(Grid, p, k);
            }           
        }
        #endregion
    }
}
