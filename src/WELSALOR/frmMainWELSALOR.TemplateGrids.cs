/*
 * Writes edited splice-template values from a grid back into the pmSave template records, and
 * builds the row layout of the HtTemp grid from a language file. CheckSpTempGrid walks each
 * defined template column and takes each row's meaning from the matching SpTemp_Table entry. It
 * turns the cell text into a stored value by one of four routes: a label lookup, a numeric parse
 * with fixed scaling, a packed bit in a 32-bit flag word, or a zero-padded byte copy. It then
 * stamps each record with the crc32c of its serialized bytes. LoadHtTempGrid replaces the HtTemp
 * grid's rows with the lines of one section of a UTF-8 file and can then hand over to
 * FillHtTempGrid, which works one column at a time. Both grid routines return 0 on success and -1
 * after showing a message.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

using System.IO;

using System.Text;

using TALNEVO;

namespace WELSALOR
{
	public partial class frmMainWELSALOR : Form
	{
        /// <summary>
        /// Converts every cell of each defined template column into pmSave.SpliceTemp[i]. Grid
        /// column i is template i, and grid row r takes its meaning from SpTemp_Table[r].strFlag,
        /// so the grid's rows must follow the table's order. Returns 0 when all columns convert. At
        /// the first failure it shows a message and returns -1; fields already written in that
        /// column and all earlier columns stay changed in pmSave, while that column's DataCrc keeps
        /// its old value. A row whose flag matches no case changes nothing, but its cell is still
        /// read.
        /// </summary>
        private int CheckSpTempGrid(DataGridView Grid, ParameterModule p)
        {
            // j is shared by every lookup loop below and holds the index of the matched label when
            // a loop breaks.
            int i,j;
            // tabs is the row map: tabs[r] describes grid row r. A grid with more rows than the
            // table makes this index throw, and the throw is reported as bad input.
            tabStruct[] tabs = SpTemp_Table;
            // Scratch buffer for the fixed-length text fields; each text case allocates a fresh
            // zero-filled array, so no bytes of an earlier name carry over.
            byte[] textBytes;

            // Text of the current cell; every conversion works from this string, not from the
            // cell's typed value.
            String valTemp;
            // One-element int array shared by the Edit cases. It carries a matched label index
            // into a BitArray, and at EditFuseSpeed it receives the packed 32-bit flag word.
            int[] sourceVal = new int[1];

            // The loop covers SP_TEMP_MAX_COL columns whatever the grid's column count. If a
            // defined template has no grid column, Cells[i] throws inside the try and is reported
            // as bad input.
            for (i = 0; i < SP_TEMP_MAX_COL; i++)
            {
                // Templates whose bModeDefine is 0 are skipped entirely, their ModeDefine row
                // included, keeping their old values and old DataCrc. Their cells are blank and get
                // no drop-down, so a template is defined by New (AddSpliceTempGrid), which sets
                // bModeDefine in pmSave.
                if (pmSave.SpliceTemp[i].bModeDefine != 0)
                {
                    // Every conversion error ends up in the one catch below with the same message:
                    // unparsable text, a value outside a field's range, a null cell or a missing
                    // column.
                    try
                    {
                        //20170823  여기서 결과 객체를 DATA로 변경한다.
                        BitArray valBitTemp;
                        // Collects this column's Edit flags, one bit per Edit row at fixed
                        // positions 0 to 21. It starts all false for each template, so an Edit
                        // cell whose text matches no label in str_Enable leaves its bit cleared
                        // instead of keeping the old one.
                        BitArray valByteTemp = new BitArray(32, false);


                        // Rows are read top to bottom, and the order matters: the flag word is
                        // only written out when the EditFuseSpeed row is reached.
                        for (int xIndex = 0; xIndex < Grid.Rows.Count; xIndex++)
                        {
                            // A cell whose Value is null throws here, and the catch reports it as
                            // bad input.
                            valTemp = Grid.Rows[xIndex].Cells[i].Value.ToString();

                            // The switch uses the table's flag, not the grid's row header text, so
                            // changing a header in the grid does not change which field a row
                            // writes.
                            switch (tabs[xIndex].strFlag)
                            {
                                // Each Edit case finds the cell text's index j in str_Enable and
                                // keeps only the lowest bit of j. Index 1 sets the bit, index 0
                                // clears it, and an even index such as 2 would clear it too. The
                                // comparison is exact and case-sensitive, and the first equal
                                // label wins.
                                case "EditTemplateName":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            // new BitArray(int[]) puts the least significant bit
                                            // of sourceVal[0] at position 0, and that is the only
                                            // bit read here.
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(0, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                // The remaining Edit rows follow the same pattern and differ only
                                // in the bit they set: 1 for EditModeName, rising by one per case
                                // to 20 for EditFuseExposal and 21 for EditFuseSpeed.
                                case "EditModeName":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(1, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditModeNote":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(2, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditTargetLoss":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(3, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditAlignType":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(4, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditFocusRate":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(5, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditFiberMfd":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(6, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditArcAdjust":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(7, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditPullTest":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(8, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditEstimateOption":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(9, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditLossLimit":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(10, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditCoreLimit":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(11, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditCleaveLimit":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(12, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditKerfOption":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(13, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditClearArc":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(14, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditPreheatArc":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(15, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditFuseArc":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(16, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditTaperArc":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(17, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditSecondArc":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(18, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditAgainArc":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(19, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditFuseExposal":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(20, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                // EditFuseSpeed sets bit 21 like the others and then commits the
                                // whole word, so it must be the last Edit row in the table. Edit
                                // rows after it set bits that are never stored, and a column
                                // without it keeps its old propModeProp.Data.
                                case "EditFuseSpeed":

                                    for (j = 0; j < str_Enable.Length; j++)
                                    {
                                        if (valTemp == str_Enable[j])
                                        {
                                            sourceVal[0] = j;
                                            valBitTemp = new BitArray(sourceVal);
                                            valByteTemp.Set(21, valBitTemp.Get(0));
                                            break;
                                        }
                                    }
                                    // Packs the 32 bits into sourceVal[0] with bit 0 as the least
                                    // significant. For example, bits 0, 3 and 21 set give 1 + 8 +
                                    // 2097152 = 2097161.
                                    valByteTemp.CopyTo(sourceVal, 0);
                                    // Only bits 0 to 21 can be set, so the packed int is never
                                    // negative and the round trip through its decimal text keeps
                                    // its value. Bits 22 to 31 of Data are always written as 0.
                                    pmSave.SpliceTemp[i].propModeProp.Data = Convert.ToUInt32(sourceVal[0].ToString());
                                    break;
                                // Plain numeric rows go through Convert.ToByte. It throws for text
                                // that is not a whole number and for values outside 0 to 255, and
                                // the catch reports both as bad input.
                                case "ModeIndex":
                                    pmSave.SpliceTemp[i].bModeIndex = Convert.ToByte(valTemp);
                                    break;
                                // Label-lookup rows store the position of the matching label in
                                // their table. Text that matches no label leaves the field at its
                                // previous value, unlike the Edit rows, which clear their bit.
                                case "EditSpliceDomain":

                                    for (j = 0; j < str_SpliceDomain.Length; j++)
                                    {
                                        if (valTemp == str_SpliceDomain[j])
                                        {
                                            pmSave.SpliceTemp[i].SpliceDomain = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                case "ModeLock":

                                    for (j = 0; j < str_OnOff.Length; j++)
                                    {
                                        if (valTemp == str_OnOff[j])
                                        {
                                            pmSave.SpliceTemp[i].bModeLock = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                // This row can switch the template's ModeDefine off. The column is
                                // still written and its checksum updated in this call, because the
                                // test above was made before the rows were read; later calls skip
                                // the column.
                                case "ModeDefine":

                                    for (j = 0; j < str_OnOff.Length; j++)
                                    {
                                        if (valTemp == str_OnOff[j])
                                        {
                                            pmSave.SpliceTemp[i].bModeDefine = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                case "ModeActive":

                                    for (j = 0; j < str_OnOff.Length; j++)
                                    {
                                        if (valTemp == str_OnOff[j])
                                        {
                                            pmSave.SpliceTemp[i].bModeActive = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                // Stored as typed, with no scaling, in the byte range 0 to 255.
                                case "TemplateIndex":
                                    pmSave.SpliceTemp[i].bTemplateIndex = Convert.ToByte(valTemp);
                                    break;
                                case "SpliceType":

                                    for (j = 0; j < str_SpliceType.Length; j++)
                                    {
                                        if (valTemp == str_SpliceType[j])
                                        {
                                            pmSave.SpliceTemp[i].bSpliceType = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                case "TargetLoss":
                                    // Stored in tenths and truncated by the cast. For example,
                                    // "0.05" becomes 0.5 and is stored as 0. Results of 256 or
                                    // more, or negative results, are outside the byte range, and
                                    // the checked cast throws for them, reported as bad input.
                                    pmSave.SpliceTemp[i].bTargetLoss = checked((byte)(Convert.ToDouble(valTemp) * 10.0));
                                    break;
                                // AlignType, like SpliceType and SpliceDomain, has its own label
                                // table, so the stored byte is the label's position in
                                // str_AlignType.
                                case "AlignType":

                                    for (j = 0; j < str_AlignType.Length; j++)
                                    {
                                        if (valTemp == str_AlignType[j])
                                        {
                                            pmSave.SpliceTemp[i].bAlignType = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                // Focus rates are stored as typed, with no scaling, so each must
                                // be a whole number from 0 to 255.
                                case "LeftFocusRate":
                                    pmSave.SpliceTemp[i].bLeftFocus = Convert.ToByte(valTemp);
                                    break;
                                case "RightFocusRate":
                                    pmSave.SpliceTemp[i].bRightFocus = Convert.ToByte(valTemp);
                                    break;
                                case "LeftMFD":
                                    // MFD is stored in tenths and truncated like TargetLoss:
                                    // "9.25" gives 92.5 and is stored as 92. The checked cast
                                    // throws when the product leaves the byte range.
                                    pmSave.SpliceTemp[i].bLeftMfd = checked((byte)(Convert.ToDouble(valTemp) * 10.0));
                                    break;
                                case "RightMFD":
                                    pmSave.SpliceTemp[i].bRightMfd = checked((byte)(Convert.ToDouble(valTemp) * 10.0));
                                    break;
                                case "ArcAdjust":

                                    for (j = 0; j < str_OnOff.Length; j++)
                                    {
                                        if (valTemp == str_OnOff[j])
                                        {
                                            pmSave.SpliceTemp[i].bArcAdjust = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                case "PullTest":

                                    for (j = 0; j < str_OnOff.Length; j++)
                                    {
                                        if (valTemp == str_OnOff[j])
                                        {
                                            pmSave.SpliceTemp[i].bPullTest = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                case "LossEstimate":

                                    for (j = 0; j < str_OnOff.Length; j++)
                                    {
                                        if (valTemp == str_OnOff[j])
                                        {
                                            pmSave.SpliceTemp[i].bLossEstimate = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                case "MinLoss":
                                    // Stored in hundredths, so "0.03" becomes 3. Inputs of 2.56
                                    // and up no longer fit in the byte.
                                    pmSave.SpliceTemp[i].bLossMin = checked((byte)Math.Round(Convert.ToDouble(valTemp) * 100.0));
                                    break;
                                // Rounded to the nearest hundredth rather than truncated. In
                                // double arithmetic 0.29 times 100 lands just below 29, and
                                // Math.Round gives 29 where a plain cast would give 28. Exact
                                // halves go to the even neighbour, so "0.125" gives 12.5 and is
                                // stored as 12.
                                case "LossLimit":
                                    pmSave.SpliceTemp[i].bLossLimit = checked((byte)Math.Round(Convert.ToDouble(valTemp) * 100.0));
                                    break;
                                // Angle limits use the same tenths scaling and truncation as MFD,
                                // so "1.25" is stored as 12.
                                case "CoreAngleLimit":
                                    pmSave.SpliceTemp[i].bCoreLimit = checked((byte)(Convert.ToDouble(valTemp) * 10.0));
                                    break;
                                case "CleaveAngleLimit":
                                    pmSave.SpliceTemp[i].bCleaveLimit = checked((byte)(Convert.ToDouble(valTemp) * 10.0));
                                    break;
                                case "GapPosition":
                                    // The grid shows a signed offset and the byte stores it
                                    // shifted by 50, so -50 becomes 0, 0 becomes 50, and 205
                                    // becomes 255. Results outside 0 to 255 make the checked cast
                                    // throw, reported as bad input.
                                    pmSave.SpliceTemp[i].bKerfOff = checked((byte)(Convert.ToInt32(valTemp) + 50));
                                    break;
                                // Gap and Overlap are stored without the shift used for
                                // GapPosition, so negative text makes Convert.ToByte throw.
                                case "Gap":
                                    pmSave.SpliceTemp[i].bKerfGap = Convert.ToByte(valTemp);
                                    break;
                                case "Overlap":
                                    pmSave.SpliceTemp[i].bKerfOverlap = Convert.ToByte(valTemp);
                                    break;
                                // Each arc stage has three rows, written into its own sub-record:
                                // an intensity byte, a unit picked by its position in str_MsS, and
                                // a 16-bit count. The Preheat, Fuse, Taper, Second and Again
                                // stages below follow the same pattern.
                                case "ClearArcValue":
                                    pmSave.SpliceTemp[i].arcClearArc.bIntensOff = Convert.ToByte(valTemp);
                                    break;
                                // Unit text that matches no entry in str_MsS leaves bTimeUnit
                                // unchanged.
                                case "ClearArcUnit":

                                    for (j = 0; j < str_MsS.Length; j++)
                                    {
                                        if (valTemp == str_MsS[j])
                                        {
                                            pmSave.SpliceTemp[i].arcClearArc.bTimeUnit = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                // Convert.ToUInt16 accepts whole numbers from 0 to 65535 and
                                // throws outside that range.
                                case "ClearArcTime":
                                    pmSave.SpliceTemp[i].arcClearArc.wTimeCount = Convert.ToUInt16(valTemp);
                                    break;
                                case "PreheatArcValue":
                                    pmSave.SpliceTemp[i].arcPreheatArc.bIntensOff = Convert.ToByte(valTemp);
                                    break;
                                case "PreheatArcUnit":

                                    for (j = 0; j < str_MsS.Length; j++)
                                    {
                                        if (valTemp == str_MsS[j])
                                        {
                                            pmSave.SpliceTemp[i].arcPreheatArc.bTimeUnit = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                case "PreheatArcTime":
                                    pmSave.SpliceTemp[i].arcPreheatArc.wTimeCount = Convert.ToUInt16(valTemp);
                                    break;
                                case "FuseArcValue":
                                    pmSave.SpliceTemp[i].arcFuseArc.bIntensOff = Convert.ToByte(valTemp);
                                    break;
                                case "FuseArcUnit":

                                    for (j = 0; j < str_MsS.Length; j++)
                                    {
                                        if (valTemp == str_MsS[j])
                                        {
                                            pmSave.SpliceTemp[i].arcFuseArc.bTimeUnit = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                case "FuseArcTime":
                                    pmSave.SpliceTemp[i].arcFuseArc.wTimeCount = Convert.ToUInt16(valTemp);
                                    break;
                                case "TaperArcValue":
                                    pmSave.SpliceTemp[i].arcTaperArc.bIntensOff = Convert.ToByte(valTemp);
                                    break;
                                case "TaperArcUnit":

                                    for (j = 0; j < str_MsS.Length; j++)
                                    {
                                        if (valTemp == str_MsS[j])
                                        {
                                            pmSave.SpliceTemp[i].arcTaperArc.bTimeUnit = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                case "TaperArcTime":
                                    pmSave.SpliceTemp[i].arcTaperArc.wTimeCount = Convert.ToUInt16(valTemp);
                                    break;
                                case "SecondArcValue":
                                    pmSave.SpliceTemp[i].arcSecondArc.bIntensOff = Convert.ToByte(valTemp);
                                    break;
                                case "SecondArcUnit":

                                    for (j = 0; j < str_MsS.Length; j++)
                                    {
                                        if (valTemp == str_MsS[j])
                                        {
                                            pmSave.SpliceTemp[i].arcSecondArc.bTimeUnit = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                case "SecondArcTime":
                                    pmSave.SpliceTemp[i].arcSecondArc.wTimeCount = Convert.ToUInt16(valTemp);
                                    break;
                                case "AgainArcValue":
                                    pmSave.SpliceTemp[i].arcAgainArc.bIntensOff = Convert.ToByte(valTemp);
                                    break;
                                case "AgainArcUnit":

                                    for (j = 0; j < str_MsS.Length; j++)
                                    {
                                        if (valTemp == str_MsS[j])
                                        {
                                            pmSave.SpliceTemp[i].arcAgainArc.bTimeUnit = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                case "AgainArcTime":
                                    pmSave.SpliceTemp[i].arcAgainArc.wTimeCount = Convert.ToUInt16(valTemp);
                                    break;
                                // Exposal time and the motor speeds are single bytes, limited to 0
                                // to 255.
                                case "ExposalTime":
                                    pmSave.SpliceTemp[i].bFuseExposal = Convert.ToByte(valTemp);
                                    break;
                                case "FuseMotorSpeed":
                                    pmSave.SpliceTemp[i].bFuseSpeed = Convert.ToByte(valTemp);
                                    break;
                                case "TaperEnable":

                                    for (j = 0; j < str_OnOff.Length; j++)
                                    {
                                        if (valTemp == str_OnOff[j])
                                        {
                                            pmSave.SpliceTemp[i].bTaperEnable = (byte)j;
                                            break;
                                        }
                                    }
                                    break;
                                case "TaperMotorSpeed":
                                    pmSave.SpliceTemp[i].bTaperSpeed = Convert.ToByte(valTemp);
                                    break;
                                // The wait, length and on/off times are 16-bit words, so they
                                // allow 0 to 65535 where the byte rows stop at 255.
                                case "TaperWaitTime":
                                    pmSave.SpliceTemp[i].wTaperWait = Convert.ToUInt16(valTemp);
                                    break;
                                case "TaperLength":
                                    pmSave.SpliceTemp[i].wTaperLength = Convert.ToUInt16(valTemp);
                                    break;
                                case "SecondOnTime":
                                    pmSave.SpliceTemp[i].wSecondOn = Convert.ToUInt16(valTemp);
                                    break;
                                case "SecondOffTime":
                                    pmSave.SpliceTemp[i].wSecondOff = Convert.ToUInt16(valTemp);
                                    break;
                                // Text rows fill a fixed field with at most one byte fewer than
                                // its size, so the last byte always stays 0. For example, "ABC"
                                // becomes 41 42 43 00 00 00 00 00, and a 10-character name keeps
                                // only its first 7 bytes.
                                case "Template":
                                    textBytes = new byte[8];
                                    // The limit is tested on the character count, and that same
                                    // count is used as the number of encoded bytes to copy.
                                    if (valTemp.Length < 8)
                                    {
                                        // Encoding.Default turns the text into bytes, and the rest
                                        // of textBytes stays zero, so a shorter name also clears
                                        // what a longer earlier one left behind.
                                        Array.Copy(System.Text.Encoding.Default.GetBytes(valTemp), 0, textBytes, 0, valTemp.Length);
                                    }
                                    else
                                    {
                                        Array.Copy(System.Text.Encoding.Default.GetBytes(valTemp), 0, textBytes, 0, 7);
                                    }
                                    // All 8 bytes are copied, terminator and padding included, so
                                    // no byte of the old name survives.
                                    Array.Copy(textBytes, 0, pmSave.SpliceTemp[i].TemplateName, 0, 8);
                                    break;
                                // ModeName uses the same 8-byte layout and 7-byte limit as
                                // TemplateName.
                                case "Name":
                                    textBytes = new byte[8];
                                    if (valTemp.Length < 8)
                                    {
                                        Array.Copy(System.Text.Encoding.Default.GetBytes(valTemp), 0, textBytes, 0, valTemp.Length);
                                    }
                                    else
                                    {
                                        Array.Copy(System.Text.Encoding.Default.GetBytes(valTemp), 0, textBytes, 0, 7);
                                    }
                                    Array.Copy(textBytes, 0, pmSave.SpliceTemp[i].ModeName, 0, 8);
                                    break;
                                // Note is a 16-byte field, so at most 15 bytes of text are kept
                                // before the closing 0.
                                case "Note":
                                    textBytes = new byte[16];
                                    if (valTemp.Length < 16)
                                    {
                                        Array.Copy(System.Text.Encoding.Default.GetBytes(valTemp), 0, textBytes, 0, valTemp.Length);
                                    }
                                    else
                                    {
                                        Array.Copy(System.Text.Encoding.Default.GetBytes(valTemp), 0, textBytes, 0, 15);
                                    }
                                    Array.Copy(textBytes, 0, pmSave.SpliceTemp[i].ModeNote, 0, 16);
                                    break;
                                // The 30 reserved bytes each have their own row and are written as
                                // plain bytes from 0 to 255.
                                case "Reserved[0]":
                                    pmSave.SpliceTemp[i].Reserved[0] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[1]":
                                    pmSave.SpliceTemp[i].Reserved[1] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[2]":
                                    pmSave.SpliceTemp[i].Reserved[2] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[3]":
                                    pmSave.SpliceTemp[i].Reserved[3] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[4]":
                                    pmSave.SpliceTemp[i].Reserved[4] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[5]":
                                    pmSave.SpliceTemp[i].Reserved[5] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[6]":
                                    pmSave.SpliceTemp[i].Reserved[6] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[7]":
                                    pmSave.SpliceTemp[i].Reserved[7] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[8]":
                                    pmSave.SpliceTemp[i].Reserved[8] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[9]":
                                    pmSave.SpliceTemp[i].Reserved[9] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[10]":
                                    pmSave.SpliceTemp[i].Reserved[10] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[11]":
                                    pmSave.SpliceTemp[i].Reserved[11] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[12]":
                                    pmSave.SpliceTemp[i].Reserved[12] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[13]":
                                    pmSave.SpliceTemp[i].Reserved[13] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[14]":
                                    pmSave.SpliceTemp[i].Reserved[14] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[15]":
                                    pmSave.SpliceTemp[i].Reserved[15] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[16]":
                                    pmSave.SpliceTemp[i].Reserved[16] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[17]":
                                    pmSave.SpliceTemp[i].Reserved[17] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[18]":
                                    pmSave.SpliceTemp[i].Reserved[18] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[19]":
                                    pmSave.SpliceTemp[i].Reserved[19] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[20]":
                                    pmSave.SpliceTemp[i].Reserved[20] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[21]":
                                    pmSave.SpliceTemp[i].Reserved[21] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[22]":
                                    pmSave.SpliceTemp[i].Reserved[22] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[23]":
                                    pmSave.SpliceTemp[i].Reserved[23] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[24]":
                                    pmSave.SpliceTemp[i].Reserved[24] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[25]":
                                    pmSave.SpliceTemp[i].Reserved[25] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[26]":
                                    pmSave.SpliceTemp[i].Reserved[26] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[27]":
                                    pmSave.SpliceTemp[i].Reserved[27] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[28]":
                                    pmSave.SpliceTemp[i].Reserved[28] = Convert.ToByte(valTemp);
                                    break;
                                case "Reserved[29]":
                                    pmSave.SpliceTemp[i].Reserved[29] = Convert.ToByte(valTemp);
                                    break;
                            }
                        }
                    }
                    catch
                    {
                        // Any conversion failure ends the whole check, and later template columns
                        // are not processed.
                        ShowMsg("Input wrong, click to show the input range");
                        return (-1);
                    }
                    // Runs only after every row of the column has converted, so the checksum
                    // covers the final field values.
                    try
                    {
                        byte[] arrBuf = BeltarixUtils.StructToBytes(pmSave.SpliceTemp[i]);

                        // DataCrc is the crc32c of only the first 124 bytes of the serialized
                        // record. It is computed after all field writes, so any later change to a
                        // field in those bytes needs a new DataCrc.
                        pmSave.SpliceTemp[i].DataCrc = crc32c(arrBuf, 124);
                    }
                    catch
                    {
                        // A serialization or checksum failure also stops the check with -1. The
                        // column's fields are already updated, but its DataCrc keeps the old
                        // value.
                        ShowMsg("Data validation error");
                        return (-1);
                    }
                }
            }
            // Reached only when every defined column has converted and been checksummed; skipped
            // columns count as success.
            return (0);
        }
        /// <summary>
        /// Rebuilds the HtTemp grid's rows from a language file. Every line after the [HtTemp_Menu]
        /// marker, up to [HtTemp_Menu_End] or the end of the file, becomes one row with that line
        /// as its header text. Returns -1 after a message if reading fails. Otherwise it fills the
        /// cells when bLoadData is set and returns 0.
        /// </summary>
        private int LoadHtTempGrid(DataGridView Grid, ParameterModule p, String langFile, bool bLoadData)
        {
            // Only rows are cleared; the columns are kept and must already exist, because Rows.Add
            // on a grid without columns throws, and the catch reports that as an open-file error.
            Grid.Rows.Clear();

            FileStream fs = null;
            StreamReader sr = null;
            try
            {
                // A missing or unreadable file throws here and is reported by the catch.
                fs = new FileStream(langFile, FileMode.Open, FileAccess.Read);
                // The file is decoded as UTF-8 whatever encoding it was saved in.
                sr = new StreamReader(fs, System.Text.Encoding.GetEncoding("utf-8"));

                string str;
                str = sr.ReadLine();
                // flag becomes 1 once the start marker has been seen. i counts the rows added,
                // which is also the index of the next new row.
                int flag = 0;
                int i = 0;
                // ReadLine returns null at the end of the file, so a file without the end marker
                // is read to its last line.
                while (str != null)
                {
                    // The end marker is tested before anything is added, so it never becomes a
                    // row. Lines after it are not read.
                    if (str == "[HtTemp_Menu_End]")
                        break;

                    // Inside the section every line becomes a row, so blank lines give rows with
                    // an empty header.
                    if (flag == 1)
                    {
                        Grid.Rows.Add();
                        // The new row is taken to be at index i, the number of rows added since
                        // the Clear.
                        Grid.Rows[i].HeaderCell.Value = str;
                        i++;
                    }

                    // This test comes after the add, so the start marker line itself is not added;
                    // only the lines after it are. A file without the marker yields no rows.
                    if (str == "[HtTemp_Menu]")
                        flag = 1;

                    str = sr.ReadLine();
                }
            }
            catch
            {
                // Open, read and row-add errors all get this message. Filling is skipped, and the
                // rows added before the error stay in the grid.
                ShowMsg("Open file error");
                return (-1);
            }
            finally
            {
                // Closing the reader also closes the stream under it, and the later Close on the
                // FileStream has no further effect.
                if (sr != null)
                    sr.Close();
                if (fs != null)
                    fs.Close();
            }

            // Cell values are filled only when asked, so a caller can lay out the header rows
            // alone and still get 0.
            if (bLoadData)
            {
                FillHtTempGrid(Grid, p);
            }

            // Success means the file was read; FillHtTempGrid returns nothing, so its outcome is
            // not part of this value.
            return (0);
        }
        /// <summary>
        /// Hands each column index from 0 to HT_TEMP_MAX_COL - 1 in turn to FillHtTempCol, with the
        /// same grid and ParameterModule each time.
        /// </summary>
        private void FillHtTempGrid(DataGridView Grid, ParameterModule p)
        {
            for (int i = 0; i < HT_TEMP_MAX_COL; i++)
            {
                FillHtTempCol(Grid, p, i);
            }
        }
    }
}
