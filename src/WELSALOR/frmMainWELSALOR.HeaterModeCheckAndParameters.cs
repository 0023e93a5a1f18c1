/*
 * Copies edited heater-mode and parameter values between DataGridViews and the in-memory parameter
 * structures, and builds grid rows from a language file. CheckHeaterModeGrid reads each defined
 * heater-mode column, decodes every row according to the matching HtMode_Table entry, writes the
 * results into pmSave.HeaterMode, then serializes each mode and stores a CRC over it.
 * LoadParametersGrid and CheckParametersGrid pick the loader or checker for one menu page, with
 * prGrid holding the eight page grids at fixed positions 0 to 7. Param_OnInitParam reads a binary
 * parameter file, copies its sections into the live module and reloads all eight grids in order.
 * LoadUserInfoGrid takes row headers from a marked section of the language file and can then fill
 * in the values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Management;
using System.Net.Sockets;
using System.Resources;
using Microsoft.Win32;
using System.IO;
using System.Collections;	//HeaterMode
using System.Collections.Specialized;	//HeaterMode
using TALNEVO;

namespace WELSALOR
{
    public partial class frmMainWELSALOR : Form
    {
        /************************************************************************
		    * Function: CheckHeaterModeGrid
		    * Description: This method checks the HeaterMode parameters.
		    * Return: Error Number
		    *   0 => Success
		    *  -1 => Error!  Click to show the input range
		    ***********************************************************************/
        private int CheckHeaterModeGrid(DataGridView Grid, ParameterModule p)
        {
            int i, j;
            // Row descriptors: grid row j is decoded by tab[j].strFlag, so the grid's row order
            // must match HtMode_Table entry for entry.
            tabStruct[] tab = HtMode_Table;
            byte[] textBytes;
            string str;
            // One-element buffer with two uses: it is the source when building a BitArray from a
            // list index, and the target when the collected flag bits are packed back into an int.
            int[] ibits = new int[1];
            // Each grid column i maps to pmSave.HeaterMode[i], and each grid row j is interpreted
            // by tab[j].strFlag, so the row order of the grid must match the order of
            // HtMode_Table.
            for (i = 0; i < HT_MODE_MAX_COL; i++)
            {
                // Only columns whose mode is already defined are decoded; other columns keep their
                // stored values. The test reads bModeDefine before the row loop, so a change made
                // by this column's own ModeDefine row only matters on the next call.
                if (pmSave.HeaterMode[i].bModeDefine != 0)
                {
                    // Any conversion failure in any row ends the whole method with -1. Rows and
                    // columns handled before the failing cell stay written into pmSave.
                    try
                    {
                        BitArray bits;
                        // Holds the three edit-permission flags in bits 0 to 2; the other 29 bits
                        // stay false, so the packed value ranges from 0 to 7.
                        BitArray mybits = new BitArray(32, false);
                        for (j = 0; j < Grid.Rows.Count; j++)
                        {
                            // A cell whose Value is null makes ToString throw, and the catch below
                            // reports it as an input error.
                            str = Grid.Rows[j].Cells[i].Value.ToString();
                            switch (tab[j].strFlag)
                            {
                                case "Template":
                                    // Fixed 8-byte field. At most 7 characters are copied, so byte
                                    // 7 always stays zero as a terminator. Example: "ABCDEFGHIJ"
                                    // copies "ABCDEFG" plus a 0 byte, and "AB" copies two bytes
                                    // followed by six zeros.
                                    textBytes = new byte[8];
                                    if (str.Length < 8)
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(str), 0, textBytes, 0, str.Length);
                                    }
                                    else
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(str), 0, textBytes, 0, 7);
                                    }
                                    Array.Copy(textBytes, 0, pmSave.HeaterMode[i].TemplateName, 0, 8);
                                    break;
                                case "Name":
                                    // Same layout as the template name: an 8-byte field holding at
                                    // most 7 characters and ending in a zero byte.
                                    textBytes = new byte[8];
                                    if (str.Length < 8)
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(str), 0, textBytes, 0, str.Length);
                                    }
                                    else
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(str), 0, textBytes, 0, 7);
                                    }
                                    Array.Copy(textBytes, 0, pmSave.HeaterMode[i].ModeName, 0, 8);
                                    break;
                                case "Note":
                                    // 16-byte field, so at most 15 characters are kept and the
                                    // last byte stays zero.
                                    textBytes = new byte[16];
                                    if (str.Length < 16)
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(str), 0, textBytes, 0, str.Length);
                                    }
                                    else
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(str), 0, textBytes, 0, 15);
                                    }
                                    Array.Copy(textBytes, 0, pmSave.HeaterMode[i].ModeNote, 0, 16);
                                    break;
                                case "Heater Contrl":
                                    // The text is matched against str_ShortLong, and the match's
                                    // index k is stored as k + 2. The first entry becomes 2 and
                                    // the second becomes 3. If nothing matches, the previous value
                                    // stays.
                                    for (int k = 0; k < str_ShortLong.Length; k++)
                                    {
                                        if (str == str_ShortLong[k])
                                        {
                                            pmSave.HeaterMode[i].bHeaterContrl = (byte)(k + 2);
                                            break;
                                        }
                                    }
                                    break;
                                case "Heater Temp":
                                    // Convert.ToUInt16 throws on non-numeric text or on values
                                    // outside 0 to 65535, and the catch turns that into the
                                    // input-error result.
                                    pmSave.HeaterMode[i].wHeaterTemp = Convert.ToUInt16(str);
                                    break;
                                case "Heater Time":
                                    pmSave.HeaterMode[i].wHeaterTime = Convert.ToUInt16(str);
                                    break;
                                case "Cooling Time":
                                    pmSave.HeaterMode[i].wCoolingTime = Convert.ToUInt16(str);
                                    break;
                                case "EditTemplateName":
                                    // The index of the matching str_Enable entry is turned into a
                                    // BitArray, and only its lowest bit goes into mybits bit 0.
                                    // Example: index 1 sets the bit, index 0 clears it, and index
                                    // 2 would also clear it.
                                    for (int k = 0; k < str_Enable.Length; k++)
                                    {
                                        if (str == str_Enable[k])
                                        {
                                            ibits[0] = k;
                                            bits = new BitArray(ibits);
                                            mybits.Set(0, bits.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditModeName":
                                    // Same decoding as above, stored in bit 1.
                                    for (int k = 0; k < str_Enable.Length; k++)
                                    {
                                        if (str == str_Enable[k])
                                        {
                                            ibits[0] = k;
                                            bits = new BitArray(ibits);
                                            mybits.Set(1, bits.Get(0));
                                            break;
                                        }
                                    }
                                    break;
                                case "EditModeNote":
                                    // Same decoding as above, stored in bit 2. This case also
                                    // writes the packed flags into the struct, so the EditModeNote
                                    // row must come after the other two edit rows in the table.
                                    // Otherwise their bits would not reach propModeProp.Data.
                                    for (int k = 0; k < str_Enable.Length; k++)
                                    {
                                        if (str == str_Enable[k])
                                        {
                                            ibits[0] = k;
                                            bits = new BitArray(ibits);
                                            mybits.Set(2, bits.Get(0));
                                            break;
                                        }
                                    }
                                    // CopyTo packs bit 0 as the least significant bit of ibits[0].
                                    // Example: bits 0 and 2 set gives 5, which is stored as Data =
                                    // 5.
                                    mybits.CopyTo(ibits, 0);
                                    pmSave.HeaterMode[i].propModeProp.Data = Convert.ToUInt32(ibits[0].ToString());
                                    break;
                                case "ModeIndex":
                                    // Convert.ToByte accepts 0 to 255 only; anything else throws
                                    // and counts as an input error.
                                    pmSave.HeaterMode[i].bModeIndex = Convert.ToByte(str);
                                    break;
                                case "ModeLock":
                                    // The index of the matching str_OnOff entry is stored directly
                                    // as the byte value. Text that matches no entry leaves the
                                    // field unchanged.
                                    for (int k = 0; k < str_OnOff.Length; k++)
                                    {
                                        if (str == str_OnOff[k])
                                        {
                                            pmSave.HeaterMode[i].bModeLock = (byte)k;
                                            break;
                                        }
                                    }
                                    break;
                                case "ModeDefine":
                                    // Decoded the same way as ModeLock. Setting this to the first
                                    // entry (index 0) makes the column be skipped the next time
                                    // this method runs.
                                    for (int k = 0; k < str_OnOff.Length; k++)
                                    {
                                        if (str == str_OnOff[k])
                                        {
                                            pmSave.HeaterMode[i].bModeDefine = (byte)k;
                                            break;
                                        }
                                    }
                                    break;
                                case "ModeActive":
                                    for (int k = 0; k < str_OnOff.Length; k++)
                                    {
                                        if (str == str_OnOff[k])
                                        {
                                            pmSave.HeaterMode[i].bModeActive = (byte)k;
                                            break;
                                        }
                                    }
                                    break;
                                case "TemplateIndex":
                                    pmSave.HeaterMode[i].bTemplateIndex = Convert.ToByte(str);
                                    break;
                                // Each Reserved row fills one byte of the Reserved array, indexes
                                // 0 to 75, and each value must parse as 0 to 255.
                                case "Reserved[0]":
                                    pmSave.HeaterMode[i].Reserved[0] = Convert.ToByte(str);
                                    break;
                                case "Reserved[1]":
                                    pmSave.HeaterMode[i].Reserved[1] = Convert.ToByte(str);
                                    break;
                                case "Reserved[2]":
                                    pmSave.HeaterMode[i].Reserved[2] = Convert.ToByte(str);
                                    break;
                                case "Reserved[3]":
                                    pmSave.HeaterMode[i].Reserved[3] = Convert.ToByte(str);
                                    break;
                                case "Reserved[4]":
                                    pmSave.HeaterMode[i].Reserved[4] = Convert.ToByte(str);
                                    break;
                                case "Reserved[5]":
                                    pmSave.HeaterMode[i].Reserved[5] = Convert.ToByte(str);
                                    break;
                                case "Reserved[6]":
                                    pmSave.HeaterMode[i].Reserved[6] = Convert.ToByte(str);
                                    break;
                                case "Reserved[7]":
                                    pmSave.HeaterMode[i].Reserved[7] = Convert.ToByte(str);
                                    break;
                                case "Reserved[8]":
                                    pmSave.HeaterMode[i].Reserved[8] = Convert.ToByte(str);
                                    break;
                                case "Reserved[9]":
                                    pmSave.HeaterMode[i].Reserved[9] = Convert.ToByte(str);
                                    break;
                                case "Reserved[10]":
                                    pmSave.HeaterMode[i].Reserved[10] = Convert.ToByte(str);
                                    break;
                                case "Reserved[11]":
                                    pmSave.HeaterMode[i].Reserved[11] = Convert.ToByte(str);
                                    break;
                                case "Reserved[12]":
                                    pmSave.HeaterMode[i].Reserved[12] = Convert.ToByte(str);
                                    break;
                                case "Reserved[13]":
                                    pmSave.HeaterMode[i].Reserved[13] = Convert.ToByte(str);
                                    break;
                                case "Reserved[14]":
                                    pmSave.HeaterMode[i].Reserved[14] = Convert.ToByte(str);
                                    break;
                                case "Reserved[15]":
                                    pmSave.HeaterMode[i].Reserved[15] = Convert.ToByte(str);
                                    break;
                                case "Reserved[16]":
                                    pmSave.HeaterMode[i].Reserved[16] = Convert.ToByte(str);
                                    break;
                                case "Reserved[17]":
                                    pmSave.HeaterMode[i].Reserved[17] = Convert.ToByte(str);
                                    break;
                                case "Reserved[18]":
                                    pmSave.HeaterMode[i].Reserved[18] = Convert.ToByte(str);
                                    break;
                                case "Reserved[19]":
                                    pmSave.HeaterMode[i].Reserved[19] = Convert.ToByte(str);
                                    break;
                                case "Reserved[20]":
                                    pmSave.HeaterMode[i].Reserved[20] = Convert.ToByte(str);
                                    break;
                                case "Reserved[21]":
                                    pmSave.HeaterMode[i].Reserved[21] = Convert.ToByte(str);
                                    break;
                                case "Reserved[22]":
                                    pmSave.HeaterMode[i].Reserved[22] = Convert.ToByte(str);
                                    break;
                                case "Reserved[23]":
                                    pmSave.HeaterMode[i].Reserved[23] = Convert.ToByte(str);
                                    break;
                                case "Reserved[24]":
                                    pmSave.HeaterMode[i].Reserved[24] = Convert.ToByte(str);
                                    break;
                                case "Reserved[25]":
                                    pmSave.HeaterMode[i].Reserved[25] = Convert.ToByte(str);
                                    break;
                                case "Reserved[26]":
                                    pmSave.HeaterMode[i].Reserved[26] = Convert.ToByte(str);
                                    break;
                                case "Reserved[27]":
                                    pmSave.HeaterMode[i].Reserved[27] = Convert.ToByte(str);
                                    break;
                                case "Reserved[28]":
                                    pmSave.HeaterMode[i].Reserved[28] = Convert.ToByte(str);
                                    break;
                                case "Reserved[29]":
                                    pmSave.HeaterMode[i].Reserved[29] = Convert.ToByte(str);
                                    break;
                                case "Reserved[30]":
                                    pmSave.HeaterMode[i].Reserved[30] = Convert.ToByte(str);
                                    break;
                                case "Reserved[31]":
                                    pmSave.HeaterMode[i].Reserved[31] = Convert.ToByte(str);
                                    break;
                                case "Reserved[32]":
                                    pmSave.HeaterMode[i].Reserved[32] = Convert.ToByte(str);
                                    break;
                                case "Reserved[33]":
                                    pmSave.HeaterMode[i].Reserved[33] = Convert.ToByte(str);
                                    break;
                                case "Reserved[34]":
                                    pmSave.HeaterMode[i].Reserved[34] = Convert.ToByte(str);
                                    break;
                                case "Reserved[35]":
                                    pmSave.HeaterMode[i].Reserved[35] = Convert.ToByte(str);
                                    break;
                                case "Reserved[36]":
                                    pmSave.HeaterMode[i].Reserved[36] = Convert.ToByte(str);
                                    break;
                                case "Reserved[37]":
                                    pmSave.HeaterMode[i].Reserved[37] = Convert.ToByte(str);
                                    break;
                                case "Reserved[38]":
                                    pmSave.HeaterMode[i].Reserved[38] = Convert.ToByte(str);
                                    break;
                                case "Reserved[39]":
                                    pmSave.HeaterMode[i].Reserved[39] = Convert.ToByte(str);
                                    break;
                                case "Reserved[40]":
                                    pmSave.HeaterMode[i].Reserved[40] = Convert.ToByte(str);
                                    break;
                                case "Reserved[41]":
                                    pmSave.HeaterMode[i].Reserved[41] = Convert.ToByte(str);
                                    break;
                                case "Reserved[42]":
                                    pmSave.HeaterMode[i].Reserved[42] = Convert.ToByte(str);
                                    break;
                                case "Reserved[43]":
                                    pmSave.HeaterMode[i].Reserved[43] = Convert.ToByte(str);
                                    break;
                                case "Reserved[44]":
                                    pmSave.HeaterMode[i].Reserved[44] = Convert.ToByte(str);
                                    break;
                                case "Reserved[45]":
                                    pmSave.HeaterMode[i].Reserved[45] = Convert.ToByte(str);
                                    break;
                                case "Reserved[46]":
                                    pmSave.HeaterMode[i].Reserved[46] = Convert.ToByte(str);
                                    break;
                                case "Reserved[47]":
                                    pmSave.HeaterMode[i].Reserved[47] = Convert.ToByte(str);
                                    break;
                                case "Reserved[48]":
                                    pmSave.HeaterMode[i].Reserved[48] = Convert.ToByte(str);
                                    break;
                                case "Reserved[49]":
                                    pmSave.HeaterMode[i].Reserved[49] = Convert.ToByte(str);
                                    break;
                                case "Reserved[50]":
                                    pmSave.HeaterMode[i].Reserved[50] = Convert.ToByte(str);
                                    break;
                                case "Reserved[51]":
                                    pmSave.HeaterMode[i].Reserved[51] = Convert.ToByte(str);
                                    break;
                                case "Reserved[52]":
                                    pmSave.HeaterMode[i].Reserved[52] = Convert.ToByte(str);
                                    break;
                                case "Reserved[53]":
                                    pmSave.HeaterMode[i].Reserved[53] = Convert.ToByte(str);
                                    break;
                                case "Reserved[54]":
                                    pmSave.HeaterMode[i].Reserved[54] = Convert.ToByte(str);
                                    break;
                                case "Reserved[55]":
                                    pmSave.HeaterMode[i].Reserved[55] = Convert.ToByte(str);
                                    break;
                                case "Reserved[56]":
                                    pmSave.HeaterMode[i].Reserved[56] = Convert.ToByte(str);
                                    break;
                                case "Reserved[57]":
                                    pmSave.HeaterMode[i].Reserved[57] = Convert.ToByte(str);
                                    break;
                                case "Reserved[58]":
                                    pmSave.HeaterMode[i].Reserved[58] = Convert.ToByte(str);
                                    break;
                                case "Reserved[59]":
                                    pmSave.HeaterMode[i].Reserved[59] = Convert.ToByte(str);
                                    break;
                                case "Reserved[60]":
                                    pmSave.HeaterMode[i].Reserved[60] = Convert.ToByte(str);
                                    break;
                                case "Reserved[61]":
                                    pmSave.HeaterMode[i].Reserved[61] = Convert.ToByte(str);
                                    break;
                                case "Reserved[62]":
                                    pmSave.HeaterMode[i].Reserved[62] = Convert.ToByte(str);
                                    break;
                                case "Reserved[63]":
                                    pmSave.HeaterMode[i].Reserved[63] = Convert.ToByte(str);
                                    break;
                                case "Reserved[64]":
                                    pmSave.HeaterMode[i].Reserved[64] = Convert.ToByte(str);
                                    break;
                                case "Reserved[65]":
                                    pmSave.HeaterMode[i].Reserved[65] = Convert.ToByte(str);
                                    break;
                                case "Reserved[66]":
                                    pmSave.HeaterMode[i].Reserved[66] = Convert.ToByte(str);
                                    break;
                                case "Reserved[67]":
                                    pmSave.HeaterMode[i].Reserved[67] = Convert.ToByte(str);
                                    break;
                                case "Reserved[68]":
                                    pmSave.HeaterMode[i].Reserved[68] = Convert.ToByte(str);
                                    break;
                                case "Reserved[69]":
                                    pmSave.HeaterMode[i].Reserved[69] = Convert.ToByte(str);
                                    break;
                                case "Reserved[70]":
                                    pmSave.HeaterMode[i].Reserved[70] = Convert.ToByte(str);
                                    break;
                                case "Reserved[71]":
                                    pmSave.HeaterMode[i].Reserved[71] = Convert.ToByte(str);
                                    break;
                                case "Reserved[72]":
                                    pmSave.HeaterMode[i].Reserved[72] = Convert.ToByte(str);
                                    break;
                                case "Reserved[73]":
                                    pmSave.HeaterMode[i].Reserved[73] = Convert.ToByte(str);
                                    break;
                                case "Reserved[74]":
                                    pmSave.HeaterMode[i].Reserved[74] = Convert.ToByte(str);
                                    break;
                                case "Reserved[75]":
                                    pmSave.HeaterMode[i].Reserved[75] = Convert.ToByte(str);
                                    break;
                                // Rows whose flag has no case here are read but leave the struct
                                // unchanged.
                                default:
                                    break;
                            }
                        }
                    }
                    catch
                    {
                        // Columns after the failing one are not processed and get no new CRC.
                        ShowMsg("Input wrong, click to show the input range");
                        return -1;
                    }
                    try
                    {
                        // The mode is serialized after all of its fields are written, so the CRC
                        // covers the values just entered.
                        byte[] SendBytes = BeltarixUtils.StructToBytes(pmSave.HeaterMode[i]);
                        // The CRC covers the first 124 bytes of the serialized mode. Per the
                        // existing note, that is the data length minus the DataCrc field, so this
                        // constant must follow any change to the struct's size or layout.
                        pmSave.HeaterMode[i].DataCrc = crc32c(SendBytes, 124);	//((the count of data) - (size of Parameter_module.DataCrc))
                    }
                    catch
                    {
                        // Any exception from serialization or the CRC call is reported as a
                        // validation failure and ends the method.
                        ShowMsg("Data validation error");
                        return -1;
                    }
                }
            }
            // Reached only when every defined column was decoded and given a CRC.
            return 0;
        }
        /************************************************************************
	    * Function: LoadParametersGrid
	    * Description: This method LoadParameters to Grid.
	    * Return: Error Number
	    *   0 => Success
	    *  otherwise => error number of the grid loader, -1 for an unknown grid
        ***********************************************************************/
        private int LoadParametersGrid(DataGridView[] prGrid, ParameterModule p, string langFile, bool bLoadData)
        {
            int ret;
            // The page comes from the m_CurGrid field, not from a parameter. Each menu index maps
            // to a fixed slot in prGrid, from USERINFO at 0 to MACHINE at 7.
            switch (m_CurGrid)
            {
                case (int)MenuIndex.MENU_USERINFO:
                    ret = LoadUserInfoGrid(prGrid[0], p, langFile, bLoadData);
                    break;
                case (int)MenuIndex.MENU_ENCRYPT:
                    ret = LoadEncryptGrid(prGrid[1], p, langFile, bLoadData);
                    break;
                case (int)MenuIndex.MENU_FACTSYSTEM:
                    ret = LoadFact_SystemGrid(prGrid[2], p, langFile, bLoadData);
                    break;
                case (int)MenuIndex.MENU_FACTMOTOR:
                    ret = LoadFact_MotorGrid(prGrid[3], p, langFile, bLoadData);
                    break;
                case (int)MenuIndex.MENU_FACTMOTORDIS:
                    ret = LoadFact_MotorDisGrid(prGrid[4], p, langFile, bLoadData);
                    break;
                case (int)MenuIndex.MENU_FACTCAMERA:
                    ret = LoadFact_CameraGrid(prGrid[5], p, langFile, bLoadData);
                    break;
                case (int)MenuIndex.MENU_SPOPTION:
                    ret = LoadOptionGrid(prGrid[6], p, langFile, bLoadData);
                    break;
                case (int)MenuIndex.MENU_MACHINE:
                    ret = LoadMachineGrid(prGrid[7], p, langFile, bLoadData);
                    break;
                // An unknown page index loads nothing and gives -1.
                default:
                    ret = -1;
                    break;
            }
            // The loader's own nonzero code is passed back unchanged; otherwise the result is 0.
            if (ret != 0)
            {
                return ret;
            }
            return 0;
        }
        /************************************************************************
		    * Function: CheckParametersGrid
		    * Description: This method checks the parameter data at Grid.
		    * Return: Error Number
		    *   0 => Success
		    *  >0 => Error!  Click to show the input range
	    ***********************************************************************/
        private int CheckParametersGrid(DataGridView[] prGrid, ParameterModule p, int iGrid)
        {
            // Each page reports its own error code, from 4 for USERINFO up to 11 for MACHINE, so
            // the caller can tell which grid failed. The checker's own return value is not passed
            // on.
            switch (iGrid)
            {	/* Select Grid */
                case (int)MenuIndex.MENU_USERINFO:
                    if (CheckUserInfoGrid(prGrid[0], p) != 0)
                    {
                        return 4;
                    }
                    break;
                case (int)MenuIndex.MENU_ENCRYPT:
                    if (CheckEncryptGrid(prGrid[1], p) != 0)
                    {
                        return 5;
                    }
                    break;
                case (int)MenuIndex.MENU_FACTSYSTEM:
                    if (CheckFact_SystemGrid(prGrid[2], p) != 0)
                    {
                        return 6;
                    }
                    break;
                case (int)MenuIndex.MENU_FACTMOTOR:
                    if (CheckFact_MotorGrid(prGrid[3], p) != 0)
                    {
                        return 7;
                    }
                    break;
                case (int)MenuIndex.MENU_FACTMOTORDIS:
                    if (CheckFact_MotorDisGrid(prGrid[4], p) != 0)
                    {
                        return 8;
                    }
                    break;
                case (int)MenuIndex.MENU_FACTCAMERA:
                    if (CheckFact_CameraGrid(prGrid[5], p) != 0)
                    {
                        return 9;
                    }
                    break;
                case (int)MenuIndex.MENU_SPOPTION:
                    if (CheckOptionGrid(prGrid[6], p) != 0)
                    {
                        return 10;
                    }
                    break;
                case (int)MenuIndex.MENU_MACHINE:
                    if (CheckMachineGrid(prGrid[7], p) != 0)
                    {
                        return 11;
                    }
                    break;
                // An unknown page index performs no check and reports success.
                default:
                    break;
            }
            return 0;
        }
	/************************************************************************
	    * Function: Param_OnInitParam
	    * Description: This method init parameter IC.
	    ***********************************************************************/
        private void Param_OnInitParam(DataGridView[] prGrid, ParameterModule sm, string fileName, string langFile)
        {
            ParameterModule rm;
            byte[] AryReadByte;
            try
            {
                // The whole file is read and mapped onto a ParameterModule. Any exception, for
                // example a missing file, shows a message and returns before sm is changed.
                AryReadByte = File.ReadAllBytes(fileName);
                rm = (ParameterModule)BeltarixUtils.BytesToStruct(AryReadByte, typeof(ParameterModule));
            }
            catch
            {
                ShowMsg("Open file error");
                return;
            }
            // Only these five sections are copied from the file into sm; any other members of sm
            // keep their current values.
            sm.UserInfoParameter = rm.UserInfoParameter;
            sm.UserEncryptParameter = rm.UserEncryptParameter;
            sm.FactroyParameter = rm.FactroyParameter;
            sm.SpliceOptionParameter = rm.SpliceOptionParameter;
            sm.MachineParameter = rm.MachineParameter;
            // Grids are reloaded with bLoadData true so they show the newly copied values. Loading
            // stops at the first grid that returns nonzero, which leaves the later grids as they
            // were.
            if (LoadUserInfoGrid(prGrid[0], sm, langFile, true) != 0)
                return;

            if (LoadEncryptGrid(prGrid[1], sm, langFile, true) != 0)
                return;
          
            if (LoadFact_SystemGrid(prGrid[2], sm, langFile, true) != 0)
                return;

            if (LoadFact_MotorGrid(prGrid[3], sm, langFile, true) != 0)
                return;

            if (LoadFact_MotorDisGrid(prGrid[4], sm, langFile, true) != 0)
                return;

            if (LoadFact_CameraGrid(prGrid[5], sm, langFile, true) != 0)
                return;

            if (LoadOptionGrid(prGrid[6], sm, langFile, true) != 0)
                return;

            // This is the last grid in the chain, so its result is not checked.
            LoadMachineGrid(prGrid[7], sm, langFile, true);
        }
        /************************************************************************
        * Function: LoadUserInfoGrid
        * Description: This method Load User Info Grid.
        * Return: Error Number
        *   0 => Success
        *  -1 => Open file error
        ***********************************************************************/
        private int LoadUserInfoGrid(DataGridView Grid, ParameterModule p, string langFile, bool bLoadData)
        {
            // Rows are cleared first so repeated loads do not add duplicate rows. If the file
            // cannot be opened, the grid is left empty.
            Grid.Rows.Clear();
            FileStream fs = null;
            StreamReader sr = null;

            #region Load UserInfo Grid

            try
            {
                // The language file is read as UTF-8, one line per row header.
                fs = new FileStream(langFile, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fs, Encoding.GetEncoding("utf-8"));
                String sLine = sr.ReadLine();
                // Becomes 1 once the start marker is seen; every line after it, up to the end
                // marker, becomes one row.
                int isTable = 0;
                int row = 0;

                while (sLine != null)
                {
                    // The end marker is tested before a row is added, so it never becomes a row.
                    // If the end marker is missing, every line after the start marker up to end of
                    // file becomes a row.
                    if (sLine == "[Table_UserInfo_End]")
                        break;

                    // This runs before the start-marker test, so the marker line itself is not
                    // added. Example: the lines "[Table_UserInfo]", "Name", "Phone",
                    // "[Table_UserInfo_End]" give two rows headed Name and Phone. If the start
                    // marker is absent, no rows are added.
                    if (isTable == 1)
                    {
                        Grid.Rows.Add();
                        Grid.Rows[row].HeaderCell.Value = sLine;
                        row++;
                    }

                    if (sLine == "[Table_UserInfo]")
                    {
                        isTable = 1;
                    }

                    sLine = sr.ReadLine();
                }
            }
            catch
            {
                ShowMsg("Open file error");
                return -1;
            }
            finally
            {
                // The finally block closes the reader and stream on both the success path and the
                // error path.
                if (sr != null)
                    sr.Close();
                if (fs != null)
                    fs.Close();
            }

            #endregion
            // When bLoadData is false, only the row headers are built and the value cells are left
            // blank.
            if (bLoadData)
                FillUserInfoGrid(Grid, p);

            return 0;
        }
    }
}
