/*
 * Checks and filters what users type into the form's parameter grids, and places a shared
 * drop-down over cells that take a choice instead of a number. For each grid, the
 * EditingControlShowing handler hooks a KeyPress filter onto the text box editor, the filter
 * discards any key not allowed for the current row, and the CellValidating handler parses the
 * committed text and tests it against the row's min and max in the matching table. The handlers
 * share CellEdit, bEditingCell, bCellValidatedError, g_CurRow, g_CurCol and m_CurGrid with the
 * rest of the form, and key on g_CurRow rather than the event's row index. The machine grid adds a
 * CellValidated step that writes a confirmed serial number back into pmSave, and cmb_Init routes
 * to the builders that fill and position cmb_SpMode.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.Net.Sockets;
using TALNEVO;
using NPOI.SS.Util;

namespace WELSALOR
{
    public partial class frmMainWELSALOR : Form
    {
        /// <summary>
        /// Validates the user-info grid's committed text as a whole number within the current row's
        /// min..max. The edit is not cancelled here; the outcome goes into bCellValidatedError and
        /// a message. Example: with min 0 and max 100, "150" parses, exceeds max, sets the flag and
        /// shows the row header, "Input wrong" and the row's tip text.
        /// </summary>
        private void dgvUserInfo_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Both flags are reset at entry, so after any early return bCellValidatedError reads
            // false, and bEditingCell, which every key press sets, is cleared.
            bEditingCell = false;
            bCellValidatedError = false;
            Int32 iInputValue;
            // Validation is skipped entirely while bChanging is set, and when the user-info grid
            // is not the current menu grid.
            if (bChanging) return;
            if (m_CurGrid != (int)MenuIndex.MENU_USERINFO) return;
            // This exit tests the cell's stored value, not e.FormattedValue, so a cell that held
            // nothing before the edit is not checked.
            if ((dgvUserInfo.CurrentCell.Value == null) || (dgvUserInfo.CurrentCell.Value.ToString() == "")) return;
            // Rows whose change field is 1 are left unchecked; their key filter also rejects every
            // key.
            if (UserInfo_Table[g_CurRow].change == 1) return;
            // TryParse fails for empty text, letters and numbers beyond Int32 range, so all of
            // these give the plain message without the range text.
            if (false == Int32.TryParse(e.FormattedValue.ToString(), out iInputValue))
            {
                bCellValidatedError = true;
                ShowMsg("Input wrong");
                return;
            }
            // Both bounds are inclusive: a value equal to min or max passes.
            if ((iInputValue > UserInfo_Table[g_CurRow].max) || (iInputValue < UserInfo_Table[g_CurRow].min))
            {
                bCellValidatedError = true;
                // UserInfoTipText is indexed by the same row as the table, so it needs an entry
                // for every row in the grid.
                ShowMsg(dgvUserInfo.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + UserInfoTipText[g_CurRow] );
                return;
            }
        }

        private void dgvUserInfo_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The cast assumes the grid's editing control is a text box; CellEdit holds the last
            // editor shown, shared by every grid in this form.
            CellEdit = (DataGridViewTextBoxEditingControl)e.Control;
            // SelectAll makes the first typed digit replace the old value instead of appending to
            // it.
            CellEdit.SelectAll();
            // The editing control is reused by the grid, so the handler is taken off before it is
            // attached again and the filter runs once per key.
            CellEdit.KeyPress -= new KeyPressEventHandler(UserInfoCells_KeyPress);
            CellEdit.KeyPress += new KeyPressEventHandler(UserInfoCells_KeyPress);
        }

        /// <summary>
        /// Works as an allow-list: Handled starts true, which drops the key, and is cleared only
        /// for digits, backspace (0x08) and Enter. So typing "-5" into column 0 keeps only "5", and
        /// every key in other columns or in rows with change set to 1 is dropped.
        /// </summary>
        private void UserInfoCells_KeyPress(object sender, KeyPressEventArgs e)
        {
            bEditingCell = true;
            e.Handled = true;
            if (g_CurCol != 0) return;
            if (UserInfo_Table[g_CurRow].change == 1) return;
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar =='\r')) e.Handled = false;
        }

        /// <summary>
        /// Same check as the user-info grid, run against Encrypt_Table, EncryptTipText and the
        /// encrypt menu; rows with change set to 1 are not checked.
        /// </summary>
        private void dgvEncrypt_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            bEditingCell = false;
            bCellValidatedError = false;
            Int32 iInputValue;
            if (bChanging) return;
            if (m_CurGrid != (int)MenuIndex.MENU_ENCRYPT) return;
            if ((dgvEncrypt.CurrentCell.Value == null) || (dgvEncrypt.CurrentCell.Value.ToString() == "")) return;
            if (Encrypt_Table[g_CurRow].change == 1) return;
            // Int32.TryParse means encrypt rows take whole numbers only; digit text from the key
            // filter parses unless it is empty or too long for Int32.
            if (false == Int32.TryParse(e.FormattedValue.ToString(), out iInputValue))
            {
                bCellValidatedError = true;
                ShowMsg("Input wrong");
                return;
            }
            if ((iInputValue > Encrypt_Table[g_CurRow].max) || (iInputValue < Encrypt_Table[g_CurRow].min))
            {
                bCellValidatedError = true;
                ShowMsg(dgvEncrypt.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + EncryptTipText[g_CurRow]);
                return;
            }
        }

        /// <summary>
        /// Hooks the encrypt key filter, removing it first so the shared editor carries one copy of
        /// the handler.
        /// </summary>
        private void dgvEncrypt_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            CellEdit = (DataGridViewTextBoxEditingControl)e.Control;
            CellEdit.SelectAll();
            CellEdit.KeyPress -= new KeyPressEventHandler(EncryptCells_KeyPress);
            CellEdit.KeyPress += new KeyPressEventHandler(EncryptCells_KeyPress);
        }

        /// <summary>
        /// Allows digits, backspace and Enter in column 0 of rows whose change is not 1; all other
        /// keys are discarded.
        /// </summary>
        private void EncryptCells_KeyPress(object sender, KeyPressEventArgs e)
        {
            bEditingCell = true;
            e.Handled = true;
            if (g_CurCol != 0) return;
            if (Encrypt_Table[g_CurRow].change == 1) return;
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar == '\r')) e.Handled = false;
        }

        /// <summary>
        /// Factory system values parse as double, so the decimal and negative values allowed for
        /// the calibration rows pass here; this grid has no change-field check. Example: on a row
        /// with min -10 and max 50, "-3.5" parses and lies in range, so no flag is set.
        /// </summary>
        private void dgvFactSystem_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            bEditingCell = false;
            bCellValidatedError = false;
            double dInputValue;
            if (bChanging) return;
            if (m_CurGrid != (int)MenuIndex.MENU_FACTSYSTEM) return;
            if ((dgvFactSystem.CurrentCell.Value == null) || (dgvFactSystem.CurrentCell.Value.ToString() == "")) return;
            if (false == double.TryParse(e.FormattedValue.ToString(), out dInputValue))
            {
                bCellValidatedError = true;
                ShowMsg("Input wrong");
                return;
            }
            // Comparing as double lets fractional values sit between integer bounds, e.g. 2.5
            // passes a 0..5 range.
            if ((dInputValue > Factory_System_Table[g_CurRow].max) || (dInputValue < Factory_System_Table[g_CurRow].min))
            {
                bCellValidatedError = true;
                ShowMsg(dgvFactSystem.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + FactSystemTipText[g_CurRow]);
                return;
            }
        }

        private void dgvFactSystem_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            CellEdit = (DataGridViewTextBoxEditingControl)e.Control;
            CellEdit.SelectAll();
            CellEdit.KeyPress -= new KeyPressEventHandler(FactSystemCells_KeyPress);
            CellEdit.KeyPress += new KeyPressEventHandler(FactSystemCells_KeyPress);
        }

        /// <summary>
        /// Picks the allowed keys by the row's strFlag text: the pressure row adds '.', the
        /// temperature row adds '-' and '.', the result row adds '-', and every other row gets
        /// digits, backspace and Enter only. Each special case returns at once, so the default
        /// branch never widens it.
        /// </summary>
        private void FactSystemCells_KeyPress(object sender, KeyPressEventArgs e)
        {
            bEditingCell = true;
            e.Handled = true;
            if (g_CurCol != 0) return;
            // strFlag is compared as exact, case-sensitive text; a row whose label differs falls
            // to the digits-only default.
            if (Factory_System_Table[g_CurRow].strFlag == "Arc cali pressure")
            {
                if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar == '\r') || (e.KeyChar == '.')) e.Handled = false;
                return;
            }
            if (Factory_System_Table[g_CurRow].strFlag == "Arc cali temp")
            {
                if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar == '\r') || (e.KeyChar == '-') || (e.KeyChar == '.')) e.Handled = false;
                return;
            }
            if (Factory_System_Table[g_CurRow].strFlag == "Arc cali result")
            {
                if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar == '\r') || (e.KeyChar == '-')) e.Handled = false;
                return;
            }
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar == '\r')) e.Handled = false;
        }

        /// <summary>
        /// Factory motor values also parse as double so that rows of type 6, whose key filter
        /// allows '.', can hold fractions; out-of-range values set the flag and show
        /// FactMotorTipText for the row.
        /// </summary>
        private void dgvFactMotor_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            bEditingCell = false;
            bCellValidatedError = false;
            double dInputValue;
            if (bChanging) return;
            if (m_CurGrid != (int)MenuIndex.MENU_FACTMOTOR) return;
            if ((dgvFactMotor.CurrentCell.Value == null) || (dgvFactMotor.CurrentCell.Value.ToString() == "")) return;
            if (false == double.TryParse(e.FormattedValue.ToString(), out dInputValue))
            {
                bCellValidatedError = true;
                ShowMsg("Input wrong");
                return;
            }
            if ((dInputValue > Factory_Motor_Table[g_CurRow].max) || (dInputValue < Factory_Motor_Table[g_CurRow].min))
            {
                bCellValidatedError = true;
                ShowMsg(dgvFactMotor.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + FactMotorTipText[g_CurRow]);
                return;
            }
        }

        private void dgvFactMotor_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            CellEdit = (DataGridViewTextBoxEditingControl)e.Control;
            CellEdit.SelectAll();
            CellEdit.KeyPress -= new KeyPressEventHandler(FactMotorCells_KeyPress);
            CellEdit.KeyPress += new KeyPressEventHandler(FactMotorCells_KeyPress);
        }

        /// <summary>
        /// Rows of type 6 accept a decimal point besides digits, backspace and Enter; other rows
        /// take whole digits only.
        /// </summary>
        private void FactMotorCells_KeyPress(object sender, KeyPressEventArgs e)
        {
            bEditingCell = true;
            e.Handled = true;
            if (g_CurCol != 0) return;
            if (Factory_Motor_Table[g_CurRow].type == 6)
            {
                if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar == '\r') || (e.KeyChar == '.')) e.Handled = false;
                return;
            }
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar == '\r')) e.Handled = false;
        }

        /// <summary>
        /// Motor displacement values are whole numbers that may be negative, matching the key
        /// filter's extra '-'; e.g. "-20" against a -50..50 range passes.
        /// </summary>
        private void dgvFactMotorDis_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            bEditingCell = false;
            bCellValidatedError = false;
            Int32 iInputValue;
            if (bChanging) return;
            if (m_CurGrid != (int)MenuIndex.MENU_FACTMOTORDIS) return;
            if ((dgvFactMotorDis.CurrentCell.Value == null) || (dgvFactMotorDis.CurrentCell.Value.ToString() == "")) return;
            if (false == Int32.TryParse(e.FormattedValue.ToString(), out iInputValue))
            {
                bCellValidatedError = true;
                ShowMsg("Input wrong");
                return;
            }
            if ((iInputValue > Factory_MotorDis_Table[g_CurRow].max) || (iInputValue < Factory_MotorDis_Table[g_CurRow].min))
            {
                bCellValidatedError = true;
                ShowMsg(dgvFactMotorDis.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + FactMotorDisTipText[g_CurRow]);
                return;
            }
        }

        private void dgvFactMotorDis_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            CellEdit = (DataGridViewTextBoxEditingControl)e.Control;
            CellEdit.SelectAll();
            CellEdit.KeyPress -= new KeyPressEventHandler(FactMotorDisCells_KeyPress);
            CellEdit.KeyPress += new KeyPressEventHandler(FactMotorDisCells_KeyPress);
        }

        /// <summary>
        /// Allows '-' for every column-0 row of this grid, with no per-row exception. A '-' placed
        /// after digits still reaches validation, where Int32.TryParse rejects text such as "5-".
        /// </summary>
        private void FactMotorDisCells_KeyPress(object sender, KeyPressEventArgs e)
        {
            bEditingCell = true;
            e.Handled = true;
            if (g_CurCol != 0) return;
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar == '\r') || (e.KeyChar == '-')) e.Handled = false;
        }

        /// <summary>
        /// Same whole-number range check for the camera grid, with rows whose change is 1 left
        /// unchecked.
        /// </summary>
        private void dgvFactCamera_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            bEditingCell = false;
            bCellValidatedError = false;
            Int32 iInputValue;
            if (bChanging) return;
            if (m_CurGrid != (int)MenuIndex.MENU_FACTCAMERA) return;
            if ((dgvFactCamera.CurrentCell.Value == null) || (dgvFactCamera.CurrentCell.Value.ToString() == "")) return;
            if (Factory_Camera_Table[g_CurRow].change == 1) return;
            if (false == Int32.TryParse(e.FormattedValue.ToString(), out iInputValue))
            {
                bCellValidatedError = true;
                ShowMsg("Input wrong");
                return;
            }
            if ((iInputValue > Factory_Camera_Table[g_CurRow].max) || (iInputValue < Factory_Camera_Table[g_CurRow].min))
            {
                bCellValidatedError = true;
                ShowMsg(dgvFactCamera.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + FactCameraTipText[g_CurRow]);
                return;
            }
        }

        private void dgvFactCamera_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            CellEdit = (DataGridViewTextBoxEditingControl)e.Control;
            CellEdit.SelectAll();
            CellEdit.KeyPress -= new KeyPressEventHandler(FactCameraCells_KeyPress);
            CellEdit.KeyPress += new KeyPressEventHandler(FactCameraCells_KeyPress);
        }

        /// <summary>
        /// Rows whose change is 1 take no typed keys; others accept digits, backspace and Enter in
        /// column 0.
        /// </summary>
        private void FactCameraCells_KeyPress(object sender, KeyPressEventArgs e)
        {
            bEditingCell = true;
            e.Handled = true;
            if (g_CurCol != 0) return;
            if (Factory_Camera_Table[g_CurRow].change == 1) return;
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar == '\r')) e.Handled = false;
        }

        /// <summary>
        /// Option rows of type 8 and 10 are chosen from the drop-down built by cmb_Option_Init, so
        /// they skip number parsing; other rows must be a whole number in min..max.
        /// </summary>
        private void dgvSpOption_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            bEditingCell = false;
            bCellValidatedError = false;
            Int32 iInputValue;
            if (bChanging) return;
            if (m_CurGrid != (int)MenuIndex.MENU_SPOPTION) return;
            if ((dgvSpOption.CurrentCell.Value == null) || (dgvSpOption.CurrentCell.Value.ToString() == "")) return;
            if ((SpOption_Table[g_CurRow].type == 8) || (SpOption_Table[g_CurRow].type == 10)) return;
            if (false == Int32.TryParse(e.FormattedValue.ToString(), out iInputValue))
            {
                bCellValidatedError = true;
                ShowMsg("Input wrong");
                return;
            }
            if ((iInputValue > SpOption_Table[g_CurRow].max) || (iInputValue < SpOption_Table[g_CurRow].min))
            {
                bCellValidatedError = true;
                ShowMsg(dgvSpOption.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + OptionTipText[g_CurRow]);
                return;
            }
        }

        private void dgvSpOption_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            CellEdit = (DataGridViewTextBoxEditingControl)e.Control;
            CellEdit.SelectAll();
            CellEdit.KeyPress -= new KeyPressEventHandler(SpOptionCells_KeyPress);
            CellEdit.KeyPress += new KeyPressEventHandler(SpOptionCells_KeyPress);
        }

        /// <summary>
        /// Types 8 and 10 reject every key because their value comes from the drop-down; other rows
        /// take digits only.
        /// </summary>
        private void SpOptionCells_KeyPress(object sender, KeyPressEventArgs e)
        {
            bEditingCell = true;
            e.Handled = true;
            if (g_CurCol != 0) return;
            if ((SpOption_Table[g_CurRow].type == 8) || (SpOption_Table[g_CurRow].type == 10) ) return;
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar == '\r')) e.Handled = false;
        }

        /// <summary>
        /// Machine values are checked as unsigned 32-bit numbers. Types 8, 9, 11 and 13 and the
        /// serial-number row are skipped; type 12 text is read as hexadecimal and turned into its
        /// decimal string first, so one range check serves both.
        /// </summary>
        private void dgvMachine_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            bEditingCell = false;
            bCellValidatedError = false;
            string strValue;
            UInt32 UininputValue;
            if (bChanging) return;
            if (m_CurGrid != (int)MenuIndex.MENU_MACHINE) return;
            if ((dgvMachine.CurrentCell.Value == null) || (dgvMachine.CurrentCell.Value.ToString() == "")) return;
            // Rows of these types are neither parsed nor range-checked.
            if ((Machine_Table[g_CurRow].type == 8) || (Machine_Table[g_CurRow].type == 9) || (Machine_Table[g_CurRow].type == 11) || (Machine_Table[g_CurRow].type == 13)) return;
            // The serial-number row is handled after commit in dgvMachine_CellValidated, where its
            // 11-digit form is checked.
            if (Machine_Table[g_CurRow].strFlag == "Machine Serial Num") return;
            // Example for type 12: "1F" converts to 31 and "31" is then parsed and range-checked;
            // text that is not hexadecimal or exceeds 32 bits makes Convert.ToUInt32 throw, and
            // the catch shows the range message.
            if (Machine_Table[g_CurRow].type == 12)
            {
                try
                {
                    strValue = (Convert.ToUInt32(e.FormattedValue.ToString(),16)).ToString();
                }
                catch
                {
                    bCellValidatedError = true;
                    ShowMsg(dgvMachine.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + MachineTipText[g_CurRow]);
                    return;
                }
            }
            else
            {
                strValue = e.FormattedValue.ToString();
            }
            // UInt32.TryParse rejects a minus sign, so negative input fails here with the plain
            // message rather than the range one.
            if (false == UInt32.TryParse(strValue, out UininputValue))
            {
                bCellValidatedError = true;
                ShowMsg("Input wrong");
                return;
            }
            // The unsigned value is compared with the table's bounds, inclusive at both ends.
            if ((UininputValue > Machine_Table[g_CurRow].max) || (UininputValue < Machine_Table[g_CurRow].min))
            {
                bCellValidatedError = true;
                ShowMsg(dgvMachine.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + MachineTipText[g_CurRow]);
                return;
            }
        }

        /// <summary>
        /// Runs after a machine-grid cell commits and acts only on the serial-number row in column
        /// 0. It rebuilds the stored serial as text, compares it with the cell, and on a difference
        /// asks for confirmation before writing the new value back.
        /// </summary>
        private void dgvMachine_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            if (g_CurCol != 0) return;
            if (Machine_Table[g_CurRow].strFlag == "Machine Serial Num")
            {
                // The stored serial is split into a prefix field and an eight-digit field; both
                // are read through BcdToInt before being formatted.
                UInt32 serialNum = BcdToInt(pmSave.MachineParameter.lMachSerNum);
                UInt32 serialPrefix = BcdToInt(pmSave.MachineParameter.lMachSerNumF3);
                string cellText = dgvMachine.Rows[g_CurRow].Cells[0].Value.ToString();
                string str = "";
                // A prefix of 0x4119 is shown as "000"; any other prefix is padded to three
                // digits. Example: prefix 7 and number 1234 give "007" + "00001234" =
                // "00700001234".
                if (serialPrefix == 0x4119)
                {
                    str = "000" + serialNum.ToString().PadLeft(8, '0');
                }
                else
                {
                    str = serialPrefix.ToString().PadLeft(3, '0') + serialNum.ToString().PadLeft(8, '0');
                }
                // Equal text means the serial is unchanged, so nothing is asked or written.
                if (str != cellText)
                {
                    // The second argument is 2 for this confirmation and 1 for the plain notice
                    // below; only an OK result goes on to store the value.
                    frmShowMessage frmms = new frmShowMessage("Sure to modify?", 2);
                    if (frmms.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // item is the committed cell text; e.g. "12345678901" is later split into
                        // prefix 123 and number 45678901, each passed through IntToBcd, with the
                        // cast keeping the low 16 bits of the prefix result.
                        string item = dgvMachine.Rows[g_CurRow].Cells[0].Value.ToString();
                        // Anything other than 11 characters is refused and the cell is put back to
                        // the stored serial str.
                        if (item.Length != 11)
                        {
                            frmShowMessage frmms2 = new frmShowMessage("Machine Serial Num Length must be 11", 1);
                            frmms2.ShowDialog();
                            dgvMachine.Rows[g_CurRow].Cells[0].Value = str;
                            return;
                        }
                        // Text pasted through the cell's menu passes the key filter, so digits are
                        // checked here before the conversion below.
                        UInt64 digits;
                        if (false == UInt64.TryParse(item, out digits))
                        {
                            ShowMsg("Input wrong");
                            dgvMachine.Rows[g_CurRow].Cells[0].Value = str;
                            return;
                        }
                        // Before storing, both lock flags are set in pmSave and the same values
                        // are written to grid rows 20 and 21 so the grid shows them; this relies
                        // on those rows being the flag rows.
                        pmSave.MachineParameter.bSerialLockFlag0 = 0xA5;
                        pmSave.MachineParameter.bSerialLockFlag1 = 0x5A;
                        dgvMachine.Rows[20].Cells[0].Value = 0xA5;
                        dgvMachine.Rows[21].Cells[0].Value = 0x5A;
                        // The text is 11 digits here, so both parts convert.
                        pmSave.MachineParameter.lMachSerNumF3 = (UInt16)IntToBcd(Convert.ToUInt32(item.Substring(0, 3)));
                        pmSave.MachineParameter.lMachSerNum = IntToBcd(Convert.ToUInt32(item.Substring(3, 8)));
                    }
                    else
                    {
                        // Declining the confirmation restores the stored serial text in the cell.
                        dgvMachine.Rows[g_CurRow].Cells[0].Value = str;
                    }
                }
            }
        }

        /// <summary>
        /// Hooks the machine key filter onto the shared editor, removing any earlier copy first.
        /// </summary>
        private void dgvMachine_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            CellEdit = (DataGridViewTextBoxEditingControl)e.Control;
            CellEdit.SelectAll();
            CellEdit.KeyPress -= new KeyPressEventHandler(MachineCells_KeyPress);
            CellEdit.KeyPress += new KeyPressEventHandler(MachineCells_KeyPress);
        }

        /// <summary>
        /// Rows whose change is 1, and rows of type 8, 9, 11 or 12, take no typed keys; the rest
        /// accept digits, backspace and Enter in column 0.
        /// </summary>
        private void MachineCells_KeyPress(object sender, KeyPressEventArgs e)
        {
            bEditingCell = true;
            e.Handled = true;
            if (g_CurCol != 0) return;
            if (Machine_Table[g_CurRow].change == 1) return;
            if ((Machine_Table[g_CurRow].type == 8) || (Machine_Table[g_CurRow].type == 9) || (Machine_Table[g_CurRow].type == 11) || (Machine_Table[g_CurRow].type == 12)) return;
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar == '\r')) e.Handled = false;
        }

        /// <summary>
        /// Splice-template checks by row type: 8 and 9 are skipped, 7 is free text limited in
        /// length by max, and other rows are parsed as double and range-checked, so type 6 rows can
        /// hold fractions.
        /// </summary>
        private void dgvSpTemp_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            bEditingCell = false;
            bCellValidatedError = false;
            double dInputValue;
            if (bChanging) return;
            if (m_CurGrid != (int)MenuIndex.MENU_SPTEMP) return;
            if ((dgvSpTemp.CurrentCell.Value == null) || (dgvSpTemp.CurrentCell.Value.ToString() == "")) return;
            if ((SpTemp_Table[g_CurRow].type == 9) || (SpTemp_Table[g_CurRow].type == 8)) return;
            if (SpTemp_Table[g_CurRow].type == 7)
            {
                // NUL characters are removed before counting, so only the other characters count
                // toward max. Example: with max 10, "ABCDEFGHIJK" has 11 characters and fails,
                // while "ABC" followed by NULs counts as 3.
                if (e.FormattedValue.ToString().Replace("\0", "").Length > SpTemp_Table[g_CurRow].max)
                {
                    bCellValidatedError = true;
                    ShowMsg(dgvSpTemp.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + SpTempTipText[g_CurRow]);
                    return;
                }
                // Text rows end here whether or not they fail, so they never reach the numeric
                // parse.
                return;
            }
            if (false == double.TryParse(e.FormattedValue.ToString(), out dInputValue))
            {
                bCellValidatedError = true;
                ShowMsg("Input wrong");
                return;
            }
            // Example: a row with min 0 and max 100 rejects "100.5" but accepts "100".
            if ((dInputValue > SpTemp_Table[g_CurRow].max) || (dInputValue < SpTemp_Table[g_CurRow].min))
            {
                bCellValidatedError = true;
                ShowMsg(dgvSpTemp.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + SpTempTipText[g_CurRow]);
                return;
            }
        }

        private void dgvSpTemp_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            CellEdit = (DataGridViewTextBoxEditingControl)e.Control;
            CellEdit.SelectAll();
            CellEdit.KeyPress -= new KeyPressEventHandler(SpTempCells_KeyPress);
            CellEdit.KeyPress += new KeyPressEventHandler(SpTempCells_KeyPress);
        }

        /// <summary>
        /// This filter does not test g_CurCol, so the row type alone decides for every column.
        /// Types 8 and 9 reject all keys, type 7 accepts any key, type 6 adds '.', the GapPosition
        /// row adds '-', and the rest take digits, backspace and Enter.
        /// </summary>
        private void SpTempCells_KeyPress(object sender, KeyPressEventArgs e)
        {
            bEditingCell = true;
            e.Handled = true;
            if ((SpTemp_Table[g_CurRow].type == 9) || (SpTemp_Table[g_CurRow].type == 8)) return;
            if (SpTemp_Table[g_CurRow].type == 7)
            {
                e.Handled = false;
                return;
            }
            if (SpTemp_Table[g_CurRow].type == 6)
            {
                if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar == '\r') || (e.KeyChar == '.')) e.Handled = false;
                return;
            }
            // GapPosition is matched by exact strFlag text; the '-' lets it take negative values,
            // which double.TryParse in validation accepts.
            if (SpTemp_Table[g_CurRow].strFlag == "GapPosition")
            {
                if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar == '\r') || (e.KeyChar == '-')) e.Handled = false;
                return;
            }
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar == '\r')) e.Handled = false;
        }


        /// <summary>
        /// Heater-template checks follow the splice-template ones, but numeric rows are parsed with
        /// Int32.TryParse, so "12.5" is rejected with the plain message.
        /// </summary>
        private void dgvHtTemp_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            bEditingCell = false;
            bCellValidatedError = false;
            Int32 iInputValue;
            if (bChanging) return;
            if (m_CurGrid != (int)MenuIndex.MENU_HTTEMP) return;
            if ((dgvHtTemp.CurrentCell.Value == null) || (dgvHtTemp.CurrentCell.Value.ToString() == "")) return;
            if ((HtTemp_Table[g_CurRow].type == 9) || (HtTemp_Table[g_CurRow].type == 8)) return;
            // Type 7 rows are text whose length, after NUL characters are removed, must not exceed
            // max.
            if (HtTemp_Table[g_CurRow].type == 7)
            {
                if (e.FormattedValue.ToString().Replace("\0", "").Length > HtTemp_Table[g_CurRow].max)
                {
                    bCellValidatedError = true;
                    ShowMsg(dgvHtTemp.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + HtTempTipText[g_CurRow]);
                    return;
                }
                return;
            }
            if (false == Int32.TryParse(e.FormattedValue.ToString(), out iInputValue))
            {
                bCellValidatedError = true;
                ShowMsg("Input wrong");
                return;
            }
            if ((iInputValue > HtTemp_Table[g_CurRow].max) || (iInputValue < HtTemp_Table[g_CurRow].min))
            {
                bCellValidatedError = true;
                ShowMsg(dgvHtTemp.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + HtTempTipText[g_CurRow]);
                return;
            }
        }

        private void dgvHtTemp_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            CellEdit = (DataGridViewTextBoxEditingControl)e.Control;
            CellEdit.SelectAll();
            CellEdit.KeyPress -= new KeyPressEventHandler(HtTempCells_KeyPress);
            CellEdit.KeyPress += new KeyPressEventHandler(HtTempCells_KeyPress);
        }

        /// <summary>
        /// No column test here either; type 7 takes any key, 8 and 9 none, and other rows digits,
        /// backspace and Enter.
        /// </summary>
        private void HtTempCells_KeyPress(object sender, KeyPressEventArgs e)
        {
            bEditingCell = true;
            e.Handled = true;
            if ((HtTemp_Table[g_CurRow].type == 9) || (HtTemp_Table[g_CurRow].type == 8)) return;
            if (HtTemp_Table[g_CurRow].type == 7)
            {
                e.Handled = false;
                return;
            }
            if (((e.KeyChar >= '0') && (e.KeyChar <= '9')) || (e.KeyChar == 0x08) || (e.KeyChar == '\r')) e.Handled = false;
        }


        /// <summary>
        /// Chooses the drop-down builder for the current grid; grids without a case here leave
        /// cmb_SpMode as it is.
        /// </summary>
        private void cmb_Init()
        {
            switch (m_CurGrid)
            {
                case (int)MenuIndex.MENU_SPMODE: //SpliceMode
                    cmb_SpMode_Init();
                    break;
                case (int)MenuIndex.MENU_HTMODE: //HeaterMode
                    cmb_HtMode_Init();
                    break;
                case (int)MenuIndex.MENU_SPOPTION: //option
                    cmb_Option_Init();
                    break;
                case (int)MenuIndex.MENU_MACHINE: //machine
                    cmb_Machine_Init();
                    break;
                case (int)MenuIndex.MENU_SPTEMP: //splice temp
                    cmb_SpTemp_Init();
                    break;
                case (int)MenuIndex.MENU_HTTEMP: //heater temp
                    cmb_HtTemp_Init();
                    break;

            }
        }

        /// <summary>
        /// Shows cmb_SpMode over the current splice-mode cell when that cell is selected, its
        /// column's mode is defined, and the row is row 0 or of type 8 or 9. Row 0 lists the names
        /// of defined splice templates, type 9 rows list the row's own strings, and type 8 rows
        /// list str_OnOff.
        /// </summary>
        private void cmb_SpMode_Init()
        {
            DataGridViewElementStates gridState;
            int iRow, iColumn;	//行（名称），列（模组名称）
            gridState = m_pGrid[m_CurGrid].CurrentCell.State;
            iRow = g_CurRow;
            iColumn = g_CurCol;
            // The state is compared for equality, so the cell must be in exactly the Selected
            // state; with any extra state flag the method does nothing.
            if (gridState == DataGridViewElementStates.Selected)
            {
                if ((iRow == 0) || (SpMode_Table[iRow].type == 9) || (SpMode_Table[iRow].type == 8))
                {
                    // Columns whose mode is not defined fall through to hide the drop-down.
                    if (Gpm.SpliceMode[iColumn].bModeDefine != 0)
                    {
                        // While the list is open the items are not rebuilt, so the open list is
                        // not cleared under the user; the method still returns without hiding it.
                        if(false == cmb_SpMode.DroppedDown)
                        {
                            if (iRow == 0)
                            {
                                cmb_SpMode.Items.Clear();
                                for (int i = 0; i < SP_TEMP_MAX_COL; i++)
                                {
                                    if (Gpm.SpliceTemp[i].bModeDefine != 0)
                                    {
                                        // Template names are byte arrays decoded with the system
                                        // default encoding, and only templates with bModeDefine
                                        // set are listed, so list positions need not match
                                        // template indexes.
                                        cmb_SpMode.Items.Add(System.Text.Encoding.Default.GetString(Gpm.SpliceTemp[i].TemplateName));
                                    }
                                }
                            }
                            // For a row of type 9 or 8 the items are replaced, so these branches
                            // decide the list whenever the row type matches, even on row 0.
                            if (SpMode_Table[iRow].type == 9)
                            {
                                cmb_SpMode.Items.Clear();
                                cmb_SpMode.Items.AddRange(SpMode_Table[iRow].str);
                            }
                            else if (SpMode_Table[iRow].type == 8)
                            {
                                // Row 65 gets no drop-down once its cell reads "On"; the method
                                // returns before the list is rebuilt or shown.
                                if ((iRow == 65) && (dgvSpMode.Rows[iRow].Cells[iColumn].Value.ToString() == "On")) return;
                                cmb_SpMode.Items.Clear();
                                cmb_SpMode.Items.AddRange(str_OnOff);
                            }
                            string str = dgvSpMode.Rows[iRow].Cells[iColumn].Value.ToString();            //保存cmb原来显示值
                            // IndexOf gives -1 when the cell text is not among the items, and
                            // setting SelectedIndex to -1 leaves the box with no selection.
                            cmb_SpMode.SelectedIndex = cmb_SpMode.Items.IndexOf(str);
                            // The display rectangle is relative to the grid, so the grid's Left
                            // and Top are added to place the box over the cell in the grid's
                            // parent; the box takes the cell's size.
                            Rectangle r = m_pGrid[m_CurGrid].GetCellDisplayRectangle(iColumn, iRow, false);
                            cmb_SpMode.Width = r.Width;
                            cmb_SpMode.Height = r.Height;
                            cmb_SpMode.Left = r.Left + m_pGrid[m_CurGrid].Left;
                            cmb_SpMode.Top = r.Top + m_pGrid[m_CurGrid].Top;
                            cmb_SpMode.Visible = true;
                            // BringToFront keeps the box drawn above the grid.
                            cmb_SpMode.BringToFront();
                        }
                        return;
                    }
                }
                // Reached when the selected cell needs no drop-down, e.g. a numeric row or an
                // undefined mode column.
                cmb_SpMode.Visible = false;
            }
        }

        /// <summary>
        /// Does the same for the heater-mode grid with the same cmb_SpMode control: row 0 lists
        /// defined heater-template names up to HT_TEMP_MAX_COL, type 9 rows list their own strings,
        /// and type 8 rows list str_OnOff.
        /// </summary>
        private void cmb_HtMode_Init()
        {
            DataGridViewElementStates gridState;
            int iRow, iColumn;	//行（名称），列（模组名称）
            gridState = m_pGrid[m_CurGrid].CurrentCell.State;
            iRow = g_CurRow;
            iColumn = g_CurCol;
            if (gridState == DataGridViewElementStates.Selected)
            {
                if ((iRow == 0) || (HtMode_Table[iRow].type == 9) || (HtMode_Table[iRow].type == 8))
                {
                    if (Gpm.HeaterMode[iColumn].bModeDefine != 0)
                    {
                        if (false == cmb_SpMode.DroppedDown)
                        {
                            if (iRow == 0)
                            {
                                cmb_SpMode.Items.Clear();
                                for (int i = 0; i < HT_TEMP_MAX_COL; i++)
                                {
                                    if (Gpm.HeaterTemp[i].bModeDefine != 0)
                                    {
                                        cmb_SpMode.Items.Add(System.Text.Encoding.Default.GetString(Gpm.HeaterTemp[i].TemplateName));
                                    }
                                }
                            }
                            if (HtMode_Table[iRow].type == 9)
                            {
                                cmb_SpMode.Items.Clear();
                                cmb_SpMode.Items.AddRange(HtMode_Table[iRow].str);
                            }
                            else if (HtMode_Table[iRow].type == 8)
                            {
                                // Row 13 gets no drop-down once its cell reads "On".
                                if ((iRow == 13) && (dgvHtMode.Rows[iRow].Cells[iColumn].Value.ToString() == "On")) return;
                                cmb_SpMode.Items.Clear();
                                cmb_SpMode.Items.AddRange(str_OnOff);
                            }

                            string str = m_pGrid[m_CurGrid].Rows[iRow].Cells[iColumn].Value.ToString();            //保存cmb原来显示值
                            cmb_SpMode.SelectedIndex = cmb_SpMode.Items.IndexOf(str);
                            Rectangle r = m_pGrid[m_CurGrid].GetCellDisplayRectangle(iColumn, iRow, false);
                            cmb_SpMode.Width = r.Width;
                            cmb_SpMode.Height = r.Height;
                            cmb_SpMode.Left = r.Left + m_pGrid[m_CurGrid].Left;
                            cmb_SpMode.Top = r.Top + m_pGrid[m_CurGrid].Top;
                            cmb_SpMode.Visible = true;
                            cmb_SpMode.BringToFront();
                        }
                        return;
                    }
                }
                cmb_SpMode.Visible = false;
            }
        }

        /// <summary>
        /// Builds the option grid's drop-down for column 0 only: type 10 rows list the row's own
        /// strings and type 8 rows list str_OnOff. These are the same types that the option key
        /// filter and validation skip.
        /// </summary>
        private void cmb_Option_Init()
        {
            DataGridViewElementStates gridState;
            int iRow, iColumn;	//行（名称），列（模组名称）
            gridState = m_pGrid[m_CurGrid].CurrentCell.State;
            iRow = g_CurRow;
            iColumn = g_CurCol;
            // Any column other than 0 hides the box at once, before the selection state is looked
            // at.
            if (iColumn != 0)
            {
                cmb_SpMode.Visible = false;
                return;
            }
            if (gridState == DataGridViewElementStates.Selected)
            {
                // Unlike the mode grids, there is no row-0 template list and no defined-mode check
                // here; a selected row of another type hides the box.
                if ((SpOption_Table[iRow].type == 10) || (SpOption_Table[iRow].type == 8))
                {
                    if (false == cmb_SpMode.DroppedDown)
                    {
                        if (SpOption_Table[iRow].type == 10)
                        {
                            cmb_SpMode.Items.Clear();
                            cmb_SpMode.Items.AddRange(SpOption_Table[iRow].str);
                        }
                        else if (SpOption_Table[iRow].type == 8)
                        {
                            cmb_SpMode.Items.Clear();
                            cmb_SpMode.Items.AddRange(str_OnOff);
                        }
                        string str = m_pGrid[m_CurGrid].Rows[iRow].Cells[iColumn].Value.ToString();            //保存cmb原来显示值
                        cmb_SpMode.SelectedIndex = cmb_SpMode.Items.IndexOf(str);
                        Rectangle r = m_pGrid[m_CurGrid].GetCellDisplayRectangle(iColumn, iRow, false);
                        cmb_SpMode.Width = r.Width;
                        cmb_SpMode.Height = r.Height;
                        cmb_SpMode.Left = r.Left + m_pGrid[m_CurGrid].Left;
                        cmb_SpMode.Top = r.Top + m_pGrid[m_CurGrid].Top;
                        cmb_SpMode.Visible = true;
                        cmb_SpMode.BringToFront();
                    }
                    return;
                }
                cmb_SpMode.Visible = false;
            }
        }


    }
}
