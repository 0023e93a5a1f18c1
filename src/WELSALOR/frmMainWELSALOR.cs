/*
 * Main window of a parameter editor: it sets up the grids and image buttons, switches which
 * parameter grid is shown, and saves or exports what the grids hold. Load fills two index tables:
 * m_pGrid maps menu indexes to grids, and m_pImgBtn maps btnList values to picture boxes. It then
 * applies per-role visibility. Every button image change goes through ChangeBtnFace, which uses
 * the same btnList index to pick a bitmap from bitmapNameTab and a box from m_pImgBtn. Menu
 * buttons move m_CurGrid and m_OldGrid before calling ChangeGrid, and the context-menu copy and
 * paste works on the pmSave arrays. Closing sends a final packet on the serial port and removes
 * the USB watcher.
 */
using System;
using System.Linq;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Management;
using System.IO.Ports;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;

using TALNEVO;

namespace WELSALOR
{
    public partial class frmMainWELSALOR : Form
    {
        private void frmMainWELTADOR_Load(object sender, EventArgs e)
        {
            // parTabGrids is indexed by tableList values, so each slot must hold the grid for that
            // table; several grids also appear in m_pGrid below under MenuIndex values.
            parTabGrids[(int)tableList.USERINFO_TABLE] = dgvUserInfo;
            parTabGrids[(int)tableList.ENCRYPT_TABLE] = dgvEncrypt;
            parTabGrids[(int)tableList.FACT_SYSTEM_TABLE] = dgvFactSystem;
            parTabGrids[(int)tableList.FACT_MOTOR_TABLE] = dgvFactMotor;
            parTabGrids[(int)tableList.FACT_MOTORDIS_TABLE] = dgvFactMotorDis;
            parTabGrids[(int)tableList.FACT_CAMERA_TABLE] = dgvFactCamera;
            parTabGrids[(int)tableList.OPTION_TABLE] = dgvSpOption;
            parTabGrids[(int)tableList.MACHINE_TABLE] = dgvMachine;

            //---------各子网格与PictureBox初始化，可能存在争议。---------
            m_pGrid[(int)MenuIndex.MENU_SPMODE] = dgvSpMode;
            // The thirteen menu slots are filled in MenuIndex order; WhichdgvVisable and the
            // enabling loop below touch every slot, so each one must be set before they run.
            m_pGrid[(int)MenuIndex.MENU_HTMODE] = dgvHtMode;
            m_pGrid[(int)MenuIndex.MENU_RECORD] = dgvRecord;
            m_pGrid[(int)MenuIndex.MENU_USERINFO] = dgvUserInfo;
            m_pGrid[(int)MenuIndex.MENU_ENCRYPT] = dgvEncrypt;
            m_pGrid[(int)MenuIndex.MENU_FACTSYSTEM] = dgvFactSystem;
            m_pGrid[(int)MenuIndex.MENU_FACTMOTOR] = dgvFactMotor;
            m_pGrid[(int)MenuIndex.MENU_FACTMOTORDIS] = dgvFactMotorDis;
            m_pGrid[(int)MenuIndex.MENU_FACTCAMERA] = dgvFactCamera;
            m_pGrid[(int)MenuIndex.MENU_SPOPTION] = dgvSpOption;
            m_pGrid[(int)MenuIndex.MENU_MACHINE] = dgvMachine;
            m_pGrid[(int)MenuIndex.MENU_SPTEMP] = dgvSpTemp;
            m_pGrid[(int)MenuIndex.MENU_HTTEMP] = dgvHtTemp;

            // Each picture box sits at its btnList index, because ChangeBtnFace looks up both the
            // bitmap and the box by that same number; this table must be complete before
            // InitPicboxs runs.
            m_pImgBtn[(int)btnList.SPMODE_BTN] = picBoxSpliceMode;
            m_pImgBtn[(int)btnList.HTMODE_BTN] = picBoxHeaterMode;
            m_pImgBtn[(int)btnList.RECORD_BTN] = picBoxRecord;
            m_pImgBtn[(int)btnList.PARAM_BTN] = picBoxParam;
            m_pImgBtn[(int)btnList.SPTEMP_BTN] = picBoxSpliceTemp;
            m_pImgBtn[(int)btnList.HTTEMP_BTN] = picBoxHeaterTemp;
            m_pImgBtn[(int)btnList.COMNO_BTN] = picBoxCom;
            m_pImgBtn[(int)btnList.SAVE_BTN] = picBoxSave;
            m_pImgBtn[(int)btnList.SAVERD_BTN] = picBoxSaveRecord;
            m_pImgBtn[(int)btnList.REC_BTN] = picBoxRec;
            m_pImgBtn[(int)btnList.SEND_BTN] = picBoxSend;
            m_pImgBtn[(int)btnList.OPEN_BTN] = picBoxOpen;
            m_pImgBtn[(int)btnList.FLASHPAR_BTN] = picBoxFlashPar;
            m_pImgBtn[(int)btnList.INIT_BTN] = picBoxInit;
            m_pImgBtn[(int)btnList.NEW_BTN] = picBoxNew;
            m_pImgBtn[(int)btnList.CHGPWD_BTN] = picBoxChPwd;
            m_pImgBtn[(int)btnList.DEL_BTN] = picBoxDel;
            m_pImgBtn[(int)btnList.EXIT_BTN] = picBoxExit;
            m_pImgBtn[(int)btnList.UNLOCK_BTN] = pictureUnlock;
            m_pImgBtn[(int)btnList.MIN_BTN] = picBoxMinimize;
            m_pImgBtn[(int)btnList.CLOSE_BTN] = picBoxClose;
            m_pImgBtn[(int)btnList.SETLANG_BTN] = picBoxSetLang;
            m_pImgBtn[(int)btnList.SETDATE_BIN] = picBoxSetDate;

            // Every grid starts disabled; nothing in this method enables any of them again.
            for (int i = 0; i < m_pGrid.Length; i++)
            {
                m_pGrid[i].Enabled = false;
            }
            //---------各子网格与PictureBox初始化，可能存在争议。---------

            InitVariable();
            // InitVariable must run before WhichdgvVisable, because it sets m_CurGrid to the
            // splice-mode index, and that is the grid shown first.
            InitPicboxs();
            ShowParamMenu(false, 0);
            WhichdgvVisable(m_CurGrid);

            // The set-date button is shown but disabled for every role here; the operator branch
            // below hides it as well.
            picBoxSetDate.Visible = true;
            picBoxSetDate.Enabled = false;
            // iUserType is reset to 0 inside InitVariable, and these checks read whatever value it
            // holds after the calls above.
            if (iUserType == (int)UserType.U_Super)
            {
                labMainBoard.Visible = true;
                tbMainBoard.Visible = true;

                // Only the four mode and temperature grids get the copy/paste context menu, so the
                // toolStripMenuItem handlers only act on those grids.
                dgvHtMode.ContextMenuStrip = contextMenuStrip1;
                dgvHtTemp.ContextMenuStrip = contextMenuStrip1;
                dgvSpMode.ContextMenuStrip = contextMenuStrip1;
                dgvSpTemp.ContextMenuStrip = contextMenuStrip1;
            }

            // The operator role passes this check and also the one further down, so its
            // restrictions add up.
            if (iUserType == (int)UserType.U_Technician || iUserType == (int)UserType.U_Operator) //UserType == 3||0 仅允许读取记录
            {
                picBoxSpliceTemp.Visible = false;
                picBoxHeaterTemp.Visible = false;
                picBoxInit.Visible = false;
                picBoxFlashPar.Visible = false;
                picBoxParam.Visible = false;
            }
            // U_Lorlevan keeps the parameter button visible but disabled, and shows its disabled
            // image.
            if (iUserType == (int)UserType.U_Lorlevan) //UserType == 1 使用模式
            {
                picBoxParam.Enabled = false;
                ChangeBtnFace((int)btnList.PARAM_BTN, (int)btnState.STATE_DISNABLE);
            }
            if (iUserType != (int)UserType.U_Super)  //语言选择只有技术员开放使用
            {
                picBoxSetLang.Visible = false;
            }
            // Operators also lose the unlock, flash, password, save and set-date buttons, on top
            // of what the earlier check hid.
            if (iUserType == (int)UserType.U_Operator) //UserType == 0 仅允许浏览参数 
            {
                pictureUnlock.Visible = false;
                picBoxFlashPar.Visible = false;
                picBoxChPwd.Visible = false;
                picBoxSave.Visible = false;
                picBoxSetDate.Visible = false;
            }
            // Fifteen blank rows are added to the splice-mode grid on every load.
            for (int i = 0; i < 15; i++)
            {
                dgvSpMode.Rows.Add();
            }

            // The first handler slot is passed as null; USBRemoveHandler is given with a
            // one-second TimeSpan. OnFormClosing removes this watcher again.
            usbwatcher.AddUSBEventWatcher(null, USBRemoveHandler, new TimeSpan(0, 0, 1));
        }

        /// <summary>
        /// Resets the status flags, drag flags, language settings, current grid and user type to
        /// their starting values, and creates the USB watcher that Load registers later.
        /// </summary>
        private void InitVariable()
        {
            bEndOK = false;
            bSendOK = false;
            bStartOK = false;
            bChanging = false;
            bOpening = false;
            bReceiving = false;
            bRecFlag = false;
            bSaveToMFlag = false;
            bGetLangFlag = false;
            bStartAppFlag = false;
            bCellValidatedError = false;
            bEditingCell = false;

            m_VerDrag = false;
            m_HorDrag = false;
            m_Received = false;
            // m_LinuxComStart starts true, unlike the other flags; OnFormClosing clears it after
            // sending its closing packet.
            m_LinuxComStart = true;
            // The default language file path is built by joining the template folder path with the
            // file name directly, so strPathTemplate must end with a separator.
            m_curLangFile = BeltarixUtils.strPathTemplate + "F12English.txt";
            LangConfig = 0;
            m_CurGrid = (int)MenuIndex.MENU_SPMODE;
            iUserType = 0;
            usbwatcher = new USB();
            // The language flag is kept as a hex string; "0" is what the language dialog receives
            // until the user picks something.
            sLangurageFlag0 = "0";
        }

        /// <summary>
        /// Paints the first face of every image button: navigation and window buttons get the small
        /// image, and the data-changing actions get the disabled image. It then shapes the
        /// scroll-bar and progress-bar boxes from their bitmaps.
        /// </summary>
        private void InitPicboxs()
        {
            try
            {
                ChangeBtnFace((int)btnList.SPMODE_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.HTMODE_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.RECORD_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.PARAM_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.SPTEMP_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.HTTEMP_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.COMNO_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.REC_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.OPEN_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.FLASHPAR_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.CHGPWD_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.EXIT_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.UNLOCK_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.MIN_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.CLOSE_BTN, (int)btnState.STATE_SMALL);

                ChangeBtnFace((int)btnList.SAVE_BTN, (int)btnState.STATE_DISNABLE);
                ChangeBtnFace((int)btnList.SEND_BTN, (int)btnState.STATE_DISNABLE);
                ChangeBtnFace((int)btnList.SAVERD_BTN, (int)btnState.STATE_DISNABLE);
                ChangeBtnFace((int)btnList.INIT_BTN, (int)btnState.STATE_DISNABLE);
                ChangeBtnFace((int)btnList.NEW_BTN, (int)btnState.STATE_DISNABLE);
                ChangeBtnFace((int)btnList.DEL_BTN, (int)btnState.STATE_DISNABLE);
                ChangeBtnFace((int)btnList.SETLANG_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.SETDATE_BIN, (int)btnState.STATE_DISNABLE);

                // new Bitmap throws if a file under strPath is missing, and any such throw lands
                // in the catch below, which ends the application.
                BitmapRegion.CreateControlRegion(picBoxLeft, strTobmp(strPath + "ScrollBar.bmp"));
                BitmapRegion.CreateControlRegion(picBoxRight, strTobmp(strPath + "ScrollBar.bmp"));
                BitmapRegion.CreateControlRegion(picBoxUp, strTobmp(strPath + "ScrollBar.bmp"));
                BitmapRegion.CreateControlRegion(picBoxDown, strTobmp(strPath + "ScrollBar.bmp"));
                BitmapRegion.CreateControlRegion(picBoxVPoint, strTobmp(strPath + "PointV.bmp"));
                BitmapRegion.CreateControlRegion(picBoxHPoint, strTobmp(strPath + "PointH.bmp"));

                VpanelScroll.BackgroundImage = strTobmp(strPath + "VScrollBar.bmp");
                HpanelScroll.BackgroundImage = strTobmp(strPath + "HScrollBar.bmp");

                // Moving the thumbs into their scroll panels makes their positions relative to the
                // track images instead of the form.
                picBoxVPoint.Parent = VpanelScroll;
                picBoxHPoint.Parent = HpanelScroll;
                picBoxprgsBar.BringToFront();
                BitmapRegion.CreateControlRegion(picBoxprgsBar, strTobmp(strPath + "ProgressBar.bmp"));
            }
            catch
            {
                MessageBox.Show("Missing images!", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    Application.Exit();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The shutdown work only runs when isManualRemove is false; base.OnFormClosing is still
        /// called on every path, so FormClosing subscribers always run.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (isManualRemove == false)
            {
                // The packet is sent only if StartLinuxCom returns 0 and the port is open; any
                // write or close failure is swallowed so that closing goes on.
                if (StartLinuxCom() == 0)
                {
                    if (serialPort.IsOpen == true)
                    {
                        try
                        {
                            byte[] temp = { 0x55, 0, 0, 0xAA, 0xff };
                            serialPort.Write(temp, 0, 5);
                            // The flags are cleared after the write and before Close, so code that
                            // reads them sees the link as stopped.
                            m_LinuxComStart = false;
                            bRecFlag = false;
                            bSaveToMFlag = false;
                            serialPort.Close();
                        }
                        catch
                        {
                        }
                    }
                }

                try
                {
                    usbwatcher.RemoveUSBEventWatcher();
                }
                catch
                { }
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// A left press inside recTitle while the window is in Normal state releases capture and
        /// sends WM_NCLBUTTONDOWN with hit-test 2 (HTCAPTION). Windows then drags the borderless
        /// window as though the caption had been pressed. base.OnMouseDown is not called, so the
        /// form's own MouseDown event is not raised.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && WindowState == FormWindowState.Normal && recTitle.Contains(e.X, e.Y))
            {
                Capture = false;
                SendMessage(Handle, WM_NCLBUTTONDOWN, 2, 0);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;
                // Style is assigned outright instead of being ORed with the base value, so none of
                // the base window styles carry over.
                param.Style = 0x020A0000;
                param.ClassStyle = 0x00000008; // CS_DBLCLKS
                return param;
            }
        }

        /// <summary>
        /// Minimizing is ignored while m_ComBusy is set.
        /// </summary>
        private void picBoxMinimize_Click(object sender, EventArgs e)
        {
            if (!m_ComBusy)
                this.WindowState = FormWindowState.Minimized;
        }

        private void picBoxMinimize_MouseLeave(object sender, EventArgs e)
        {
            ChangeBtnFace((int)btnList.MIN_BTN, (int)btnState.STATE_SMALL);
        }

        private void picBoxMinimize_MouseEnter(object sender, EventArgs e)
        {
            ChangeBtnFace((int)btnList.MIN_BTN, (int)btnState.STATE_BIG);
        }

        /// <summary>
        /// Application.Exit raises FormClosing for open forms, so the serial shutdown in
        /// OnFormClosing runs from this path as well.
        /// </summary>
        private void picBoxClose_Click(object sender, EventArgs e)
        {
            try
            {
                Application.Exit();
            }
            catch
            {
            }
        }

        private void picBoxClose_MouseLeave(object sender, EventArgs e)
        {
            ChangeBtnFace((int)btnList.CLOSE_BTN, (int)btnState.STATE_SMALL);
        }

        private void picBoxClose_MouseEnter(object sender, EventArgs e)
        {
            ChangeBtnFace((int)btnList.CLOSE_BTN, (int)btnState.STATE_BIG);
        }

        /// <summary>
        /// Hides every grid and then shows only the requested one. An index outside 0–12 leaves all
        /// grids hidden instead of throwing.
        /// </summary>
        private void WhichdgvVisable(int curGrid)
        {
            for (int i = 0; i < m_pGrid.Length; i++)
            {
                m_pGrid[i].Visible = false;
            }

            if (curGrid >= 0 && curGrid <= 12)
            {
                m_pGrid[curGrid].Visible = true;
            }
        }

        public Bitmap strTobmp(string strPath)
        {
            return (new Bitmap(strPath));
        }

        /// <summary>
        /// Picks the bitmap for btn in the given state; an unknown state falls back to the disabled
        /// image. It then reshapes that button's picture box to the bitmap with
        /// BitmapRegion.CreateControlRegion. A missing file shows an error and exits the
        /// application, and Refresh still runs afterward.
        /// </summary>
        public void ChangeBtnFace(int btn, int btnstate)
        {
            // NONE_BTN (23) has no image slot and is ignored.
            if (btn == (int)btnList.NONE_BTN) return;
            string bmpName;
            switch (btnstate)
            {
                case (int)btnState.STATE_SMALL:
                    bmpName = bitmapNameTab[btn].stateSmall;
                    break;
                case (int)btnState.STATE_BIG:
                    bmpName = bitmapNameTab[btn].stateBig;
                    break;
                case (int)btnState.STATE_FLASH:
                    bmpName = bitmapNameTab[btn].stateFlash;
                    break;
                case (int)btnState.STATE_DISNABLE:
                    bmpName = bitmapNameTab[btn].stateDisnable;
                    break;
                default:
                    bmpName = bitmapNameTab[btn].stateDisnable;
                    break;
            }
            try
            {
                BitmapRegion.CreateControlRegion(m_pImgBtn[btn], strTobmp(strPath + bmpName));
            }
            catch
            {
                MessageBox.Show("Missing images!", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    Application.Exit();
                }
                catch
                {
                }
            }

            // Refresh paints at once instead of waiting for the message loop, which ChangeBtnFlash
            // needs while it blocks the UI thread.
            m_pImgBtn[btn].Refresh();
        }

        /// <summary>
        /// Shows the flash image for 100 ms by sleeping on the UI thread, then leaves the big image
        /// in place, because the pointer is still over the button that was clicked.
        /// </summary>
        private void ChangeBtnFlash(int btn)
        {
            ChangeBtnFace(btn, (int)btnState.STATE_FLASH);
            System.Threading.Thread.Sleep(100);
            ChangeBtnFace(btn, (int)btnState.STATE_BIG);
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Adding and deleting both take the current grid index, so they act on whichever of
            // the four grids is active.
            AddGrid(dgvSpMode, dgvHtMode,
                dgvSpTemp, dgvHtTemp, pmSave, m_CurGrid);
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            DelGrid(dgvSpMode, dgvHtMode,
                dgvSpTemp, dgvHtTemp, pmSave, m_CurGrid);
        }

        /// <summary>
        /// Copy records which grid the column came from in iGrid. For grids other than the four
        /// mode and temperature grids, it only hides the combo box.
        /// </summary>
        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            switch (m_CurGrid)
            {
                case (int)MenuIndex.MENU_SPMODE:
                    iGrid = (int)MenuIndex.MENU_SPMODE;
                    CopyModeGrid(dgvSpMode, pmSave);
                    break;
                case (int)MenuIndex.MENU_HTMODE:
                    iGrid = (int)MenuIndex.MENU_HTMODE;
                    CopyModeGrid(dgvHtMode, pmSave);
                    break;
                case (int)MenuIndex.MENU_SPTEMP:
                    iGrid = (int)MenuIndex.MENU_SPTEMP;
                    CopyModeGrid(dgvSpTemp, pmSave);
                    break;
                case (int)MenuIndex.MENU_HTTEMP:
                    iGrid = (int)MenuIndex.MENU_HTTEMP;
                    CopyModeGrid(dgvHtTemp, pmSave);
                    break;
            }

            cmb_SpMode.Visible = false;
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            // Paste chooses the target array by m_CurGrid at paste time, not by iGrid, so pasting
            // into a different grid uses that grid's array with the copied column index.
            switch (m_CurGrid)
            {
                case (int)MenuIndex.MENU_SPMODE:
                    PasteModeGrid(dgvSpMode, pmSave);
                    break;
                case (int)MenuIndex.MENU_HTMODE:
                    PasteModeGrid(dgvHtMode, pmSave);
                    break;
                case (int)MenuIndex.MENU_SPTEMP:
                    PasteModeGrid(dgvSpTemp, pmSave);
                    break;
                case (int)MenuIndex.MENU_HTTEMP:
                    PasteModeGrid(dgvHtTemp, pmSave);
                    break;
            }

            cmb_SpMode.Visible = false;
        }

        /// <summary>
        /// Stores the current column index in iOldColForPaste and keeps the display text of each
        /// row in sValue, replacing any earlier copy. Paste reads the column index, not these
        /// strings.
        /// </summary>
        private void CopyModeGrid(DataGridView Grid, ParameterModule p)
        {
            sValue.Clear();
            int i = Grid.CurrentCell.ColumnIndex;
            iOldColForPaste = i;
            for (int j = 0; j < Grid.RowCount; j++)
            {
                string temp = Grid[i, j].Value.ToString();
                sValue.Add(temp);
            }
        }

        /// <summary>
        /// Rebuilds the target column's element from the byte form of the element at
        /// iOldColForPaste, then redraws that column. For example, copying column 2 and pasting on
        /// column 5 gives SpliceMode[5] the bytes of SpliceMode[2], then sets bModeIndex to 5 and
        /// bModeLock to 0.
        /// </summary>
        private void PasteModeGrid(DataGridView Grid, ParameterModule p)
        {
            int i = Grid.CurrentCell.ColumnIndex;
            switch (m_CurGrid)
            {
                case (int)MenuIndex.MENU_SPMODE: //splice mode
                    {
                        p.SpliceMode[i] = (SPLICE)BeltarixUtils.BytesToStruct(BeltarixUtils.StructToBytes(p.SpliceMode[iOldColForPaste]), typeof(SPLICE));
                        // For the mode arrays, the index is set to the target column and the lock
                        // is cleared, so a pasted mode never keeps the source's number or lock.
                        p.SpliceMode[i].bModeIndex = Convert.ToByte(i);
                        p.SpliceMode[i].bModeLock = 0;
                        FillSpModeCol(Grid, p, i);
                        break;
                    }
                case (int)MenuIndex.MENU_HTMODE: //heater mode
                    {
                        p.HeaterMode[i] = (HEATER)BeltarixUtils.BytesToStruct(BeltarixUtils.StructToBytes(p.HeaterMode[iOldColForPaste]), typeof(HEATER));
                        p.HeaterMode[i].bModeIndex = Convert.ToByte(i);
                        p.HeaterMode[i].bModeLock = 0;
                        FillHtModeCol(Grid, p, i);
                        break;
                    }
                case (int)MenuIndex.MENU_SPTEMP: //splice temp
                    {
                        // Temperature entries are copied as they are, with no index or lock reset.
                        p.SpliceTemp[i] = (SPLICE)BeltarixUtils.BytesToStruct(BeltarixUtils.StructToBytes(p.SpliceTemp[iOldColForPaste]), typeof(SPLICE));
                        FillSpTempCol(Grid, p, i);
                        break;
                    }
                case (int)MenuIndex.MENU_HTTEMP: //heater temp
                    {
                        p.HeaterTemp[i] = (HEATER)BeltarixUtils.BytesToStruct(BeltarixUtils.StructToBytes(p.HeaterTemp[iOldColForPaste]), typeof(HEATER));
                        FillHtTempCol(Grid, p, i);
                        break;
                    }
            }

            cmb_SpMode.Visible = false;
        }
        #region dgvMenu
        /// <summary>
        /// Each menu button follows the same order: flash, then ChangeFocus, then the
        /// bCellValidatedError check. A validation error present at that point keeps the current
        /// grid. Otherwise the old index is saved before the new one is set, so ChangeGrid receives
        /// both.
        /// </summary>
        private void picBoxSpliceMode_Click(object sender, EventArgs e)
        {
            ChangeBtnFlash((int)btnList.SPMODE_BTN);
            ChangeFocus();
            if (bCellValidatedError)
                return;
            m_OldGrid = m_CurGrid;
            m_CurGrid = (int)MenuIndex.MENU_SPMODE;
            ChangeGrid(m_CurGrid, m_OldGrid);
        }

        private void picBoxSpliceMode_MouseLeave(object sender, EventArgs e)
        {
            // SendToBack undoes the BringToFront from MouseEnter, so the enlarged image no longer
            // covers the buttons next to it.
            picBoxSpliceMode.SendToBack();
            ChangeBtnFace((int)btnList.SPMODE_BTN, (int)btnState.STATE_SMALL);
        }

        private void picBoxSpliceMode_MouseEnter(object sender, EventArgs e)
        {
            // Coming to the front lets the big image draw over neighbouring boxes instead of being
            // clipped by them.
            picBoxSpliceMode.BringToFront();
            ChangeBtnFace((int)btnList.SPMODE_BTN, (int)btnState.STATE_BIG);
        }

        private void picBoxHeaterMode_Click(object sender, EventArgs e)
        {
            ChangeBtnFlash((int)btnList.HTMODE_BTN);
            ChangeFocus();
            if (bCellValidatedError)
                return;
            m_OldGrid = m_CurGrid;
            m_CurGrid = (int)MenuIndex.MENU_HTMODE;
            ChangeGrid(m_CurGrid, m_OldGrid);
        }

        private void picBoxHeaterMode_MouseLeave(object sender, EventArgs e)
        {
            picBoxHeaterMode.SendToBack();
            ChangeBtnFace((int)btnList.HTMODE_BTN, (int)btnState.STATE_SMALL);
        }

        private void picBoxHeaterMode_MouseEnter(object sender, EventArgs e)
        {
            picBoxHeaterMode.BringToFront();
            ChangeBtnFace((int)btnList.HTMODE_BTN, (int)btnState.STATE_BIG);
        }
        private void picBoxRecord_Click(object sender, EventArgs e)
        {
            ChangeBtnFlash((int)btnList.RECORD_BTN);
            ChangeFocus();
            if (bCellValidatedError)
                return;
            m_OldGrid = m_CurGrid;
            m_CurGrid = (int)MenuIndex.MENU_RECORD;
            ChangeGrid(m_CurGrid, m_OldGrid);
        }

        private void picBoxRecord_MouseLeave(object sender, EventArgs e)
        {
            picBoxRecord.SendToBack();
            ChangeBtnFace((int)btnList.RECORD_BTN, (int)btnState.STATE_SMALL);
        }

        private void picBoxRecord_MouseEnter(object sender, EventArgs e)
        {
            picBoxRecord.BringToFront();
            ChangeBtnFace((int)btnList.RECORD_BTN, (int)btnState.STATE_BIG);
        }

        private void picBoxParam_Click(object sender, EventArgs e)
        {
            ChangeBtnFlash((int)btnList.PARAM_BTN);
            ChangeFocus();
            if (bCellValidatedError)
                return;
            m_OldGrid = m_CurGrid;
            // The parameter button opens the user-info grid.
            m_CurGrid = (int)MenuIndex.MENU_USERINFO;
            ChangeGrid(m_CurGrid, m_OldGrid);
        }

        /// <summary>
        /// The parameter and language buttons have empty hover handlers, so their faces don't
        /// change on hover.
        /// </summary>
        private void picBoxParam_MouseLeave(object sender, EventArgs e)
        {
        }

        private void picBoxParam_MouseEnter(object sender, EventArgs e)
        {
        }

        private void picBoxSpliceTemp_Click(object sender, EventArgs e)
        {
            ChangeBtnFlash((int)btnList.SPTEMP_BTN);
            ChangeFocus();
            if (bCellValidatedError)
                return;
            m_OldGrid = m_CurGrid;
            m_CurGrid = (int)MenuIndex.MENU_SPTEMP;
            ChangeGrid(m_CurGrid, m_OldGrid);
        }

        private void picBoxSpliceTemp_MouseLeave(object sender, EventArgs e)
        {
            picBoxSpliceTemp.SendToBack();
            ChangeBtnFace((int)btnList.SPTEMP_BTN, (int)btnState.STATE_SMALL);
        }

        private void picBoxSpliceTemp_MouseEnter(object sender, EventArgs e)
        {
            picBoxSpliceTemp.BringToFront();
            ChangeBtnFace((int)btnList.SPTEMP_BTN, (int)btnState.STATE_BIG);
        }

        private void picBoxHeaterTemp_Click(object sender, EventArgs e)
        {
            ChangeBtnFlash((int)btnList.HTTEMP_BTN);
            ChangeFocus();
            if (bCellValidatedError)
                return;
            m_OldGrid = m_CurGrid;
            m_CurGrid = (int)MenuIndex.MENU_HTTEMP;
            ChangeGrid(m_CurGrid, m_OldGrid);
        }

        private void picBoxHeaterTemp_MouseLeave(object sender, EventArgs e)
        {
            picBoxHeaterTemp.SendToBack();
            ChangeBtnFace((int)btnList.HTTEMP_BTN, (int)btnState.STATE_SMALL);
        }

        private void picBoxHeaterTemp_MouseEnter(object sender, EventArgs e)
        {
            picBoxHeaterTemp.BringToFront();
            ChangeBtnFace((int)btnList.HTTEMP_BTN, (int)btnState.STATE_BIG);
        }
       
        #endregion

        /// <summary>
        /// The dialog's value is cast to long, written as a hex string, and parsed back as UInt32;
        /// a value above 32 bits makes ToUInt32 throw. For example, uValue 0x15 gives "15", which
        /// is stored as 21 in lLangFlag0. The hex string is passed to the next dialog.
        /// </summary>
        private void picBoxSetLang_Click(object sender, EventArgs e)
        {
            ChangeBtnFlash((int)btnList.SETLANG_BTN);
            frmLanguages dlg = new frmLanguages(0, sLangurageFlag0);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                string x = Convert.ToString((long)dlg.uValue, 16);
                pmSave.MachineParameter.lLangFlag0 = Convert.ToUInt32(x, 16);
                sLangurageFlag0 = x;
            }
            ChangeFocus();
        }

        private void picBoxSetLang_MouseLeave(object sender, EventArgs e)
        {
        }

        private void picBoxSetLang_MouseEnter(object sender, EventArgs e)
        {
        }

        private void picBoxSave_Click(object sender, EventArgs e)
        {
            ChangeBtnFlash((int)btnList.SAVE_BTN);
            ChangeFocus();
            // Nothing is saved while a cell validation error is pending.
            if (bCellValidatedError)
                return;
            saveFileDialog.DefaultExt = "par";
            saveFileDialog.Filter = "Data File(*.par)|*.par";
            // The default name is the current time in yyyyMMddHHmmss form plus ".par".
            saveFileDialog.FileName = DateTime.Now.ToString("yyyyMMddHHmmss") + ".par";
            saveFileDialog.Title = "Save As";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // A nonzero return n switches the view to grid n−1, so a return of 1 selects grid
                // index 0; a return of 0 leaves the view as it is.
                int iToGrid = SaveParFile(saveFileDialog.FileName);
                if (iToGrid != 0)
                {
                    m_OldGrid = m_CurGrid;
                    m_CurGrid = iToGrid - 1;
                    ChangeGrid(m_CurGrid, m_OldGrid);
                    return;
                }
            }
        }

        private void picBoxSave_MouseLeave(object sender, EventArgs e)
        {
            picBoxSave.SendToBack();
            ChangeBtnFace((int)btnList.SAVE_BTN, (int)btnState.STATE_SMALL);
        }

        private void picBoxSave_MouseEnter(object sender, EventArgs e)
        {
            picBoxSave.BringToFront();
            ChangeBtnFace((int)btnList.SAVE_BTN, (int)btnState.STATE_BIG);
        }

        /// <summary>
        /// Unlike Save, this export skips ChangeFocus and the validation check, and writes
        /// dgvRecord as it currently stands.
        /// </summary>
        private void picBoxSaveRecord_Click(object sender, EventArgs e)
        {
            ChangeBtnFlash((int)btnList.SAVERD_BTN);
            saveFileDialog.DefaultExt = "xls";
            saveFileDialog.Filter = "Excel File(*.xls)|*.xls";
            // saveFileDialog is shared with the .par save, so RestoreDirectory stays true for
            // later Save dialogs too.
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.Title = "Export Data To Excel File";
            saveFileDialog.FileName = DateTime.Now.ToString("yyyyMMddHHmmss") + ".xls";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string fileName = saveFileDialog.FileName;
                ExportDataToExcel(dgvRecord, fileName);
            }
        }

        private void picBoxSaveRecord_MouseLeave(object sender, EventArgs e)
        {
            picBoxSaveRecord.SendToBack();
            ChangeBtnFace((int)btnList.SAVERD_BTN, (int)btnState.STATE_SMALL);
        }

        private void picBoxSaveRecord_MouseEnter(object sender, EventArgs e)
        {
            picBoxSaveRecord.BringToFront();
            ChangeBtnFace((int)btnList.SAVERD_BTN, (int)btnState.STATE_BIG);
        }

        /// <summary>
        /// Writes the grid as tab-separated text: one header line of column titles, then one line
        /// per row. A null cell becomes an empty field, so every line has the same number of tabs.
        /// Any failure shows one error box, and the finally block still closes the writer and
        /// stream.
        /// </summary>
        private void ExportForDataGridview(DataGridView gridView, string fileName)
        {
            FileStream stream = null;
            StreamWriter writer = null;
            string str = "";
            try
            {
                stream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                writer = new StreamWriter(stream);
                for (int i = 0; i < gridView.ColumnCount; i++)
                {
                    if (i > 0)
                    {
                        str = str + "\t";
                    }
                    str = str + gridView.Columns[i].HeaderText;
                }
                writer.WriteLine(str);
                for (int j = 0; j < gridView.Rows.Count; j++)
                {
                    string line = "";
                    for (int k = 0; k < gridView.Columns.Count; k++)
                    {
                        if (k > 0)
                        {
                            line = line + "\t";
                        }
                        if (gridView.Rows[j].Cells[k].Value == null)
                        {
                            line = line + "";
                        }
                        else
                        {
                            line = line + gridView.Rows[j].Cells[k].Value.ToString();
                        }
                    }
                    writer.WriteLine(line);
                }
            }
            catch
            {
                MessageBox.Show("System error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
                if (stream != null)
                    stream.Close();
            }
        }

        /// <summary>
        /// Builds a whole HSSF (.xls) workbook in memory with document properties, one sheet, a
        /// header row and one row per grid row, and only then opens the file. A build failure
        /// therefore leaves any existing file untouched. FileMode.Create truncates a file of the
        /// same name.
        /// </summary>
        private void ExportDataToExcel(DataGridView gridView, string fileName)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            DocumentSummaryInformation docSummary = PropertySetFactory.CreateDocumentSummaryInformation();
            docSummary.Company = "syvono";
            book.DocumentSummaryInformation = docSummary;
            SummaryInformation summary = PropertySetFactory.CreateSummaryInformation();
            summary.Author = "syvono";
            summary.Comments = "splice record";
            summary.CreateDateTime = DateTime.Now;
            summary.Keywords = "record";
            summary.OSVersion = 0;
            summary.RevNumber = "V1.0";
            summary.Subject = "splice record";
            summary.Title = "splice record";
            book.SummaryInformation = summary;
            HSSFSheet sheet = book.CreateSheet("splice record") as HSSFSheet;
            HSSFRow row = null;
            HSSFCellStyle cellStyle = this.GetCellStyle(book);
            row = sheet.CreateRow(0) as HSSFRow;
            for (int j = 0; j < gridView.ColumnCount; j++)
            {
                HSSFCell cell = row.CreateCell(j) as HSSFCell;
                cell.SetCellValue(gridView.Columns[j].HeaderText);
                cell.CellStyle = cellStyle;
                // POI widths are in 1/256 of a character, so 0xf00 = 3840 gives each column a
                // width of 15 characters.
                sheet.SetColumnWidth(j, 0xf00);
            }
            for (int i = 0; i < gridView.Rows.Count; i++)  //从index=0行开始，扣除第一行标题
            {
                // Sheet rows are offset by one, so grid row 0 lands in sheet row 1, under the
                // header.
                row = sheet.CreateRow(i + 1) as HSSFRow;
                for (int k = 0; k < gridView.Columns.Count; k++)  //从0开始
                {
                    // A null cell is left out of the sheet; the cells after it still go in.
                    if (gridView.Rows[i].Cells[k].Value == null)
                        continue;
                    HSSFCell cell = row.CreateCell(k) as HSSFCell;
                    // Every value is written as text through Convert.ToString, so numbers show in
                    // the sheet as strings.
                    cell.SetCellValue(Convert.ToString(gridView.Rows[i].Cells[k].Value));
                    cell.CellStyle = cellStyle;
                }
            }
            FileStream stream = null;
            try
            {
                stream = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                book.Write(stream);
            }
            catch
            {
                MessageBox.Show("System error", "error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            cellStyle = null;
            row = null;
            sheet = null;
            book = null;
        }

        /// <summary>
        /// One thin-bordered style is created for each export and shared by every cell, instead of
        /// one style per cell.
        /// </summary>
        private HSSFCellStyle GetCellStyle(HSSFWorkbook hssfworkbook)
        {
            HSSFCellStyle style = hssfworkbook.CreateCellStyle() as HSSFCellStyle;
            style.BorderBottom = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderLeft = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderRight = NPOI.SS.UserModel.BorderStyle.Thin;
            style.BorderTop = NPOI.SS.UserModel.BorderStyle.Thin;
            return style;
        }
    }
}
