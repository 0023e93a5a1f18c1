/*
 * Drives a parameter editor form. It switches which DataGridView is shown, moves a binary
 * ParameterModule between files and the grids, validates and filters cell input, and talks to a
 * device over a serial port. ChangeGrid saves the grids through SaveGrid into a temporary file,
 * then OpenParFile and LoadGrid read that file back into Gpm and pmSave and refill the grid named
 * by m_CurGrid. The serial methods share boolean flags with serialPort_DataReceived: a sender
 * raises a flag, writes a frame, then polls with Thread.Sleep and Application.DoEvents until the
 * receive handler answers or clears the flag, or a counter runs out. m_Received, m_CurGrid and
 * m_ComBusy together decide which buttons are enabled, and g_CurRow, set on every cell move, picks
 * the row rule used by the validators and key filters.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using TALNEVO;

namespace WELSALOR
{
    public partial class frmMainWELSALOR : Form
    {
        /// <summary>
        /// Switching goes through a temporary parameter file: the grid being left is checked and
        /// saved, then the whole file is reloaded, so the new grid shows any edits made on the old
        /// one. A grid that fails its check stays in view with its edits.
        /// </summary>
        private void ChangeGrid(int curGrid, int oldGrid)
        {
            // SaveGrid checks the grids named by the fields m_OldGrid and m_CurGrid, not these
            // arguments, and LoadGrid refills the grid named by m_CurGrid, so the caller must set
            // those fields before calling. Choosing the grid already shown returns before anything
            // is saved or redrawn.
            if (curGrid == oldGrid)
            {
                //如果切换菜单和当前菜单相同，则退出
                return;
            }

            //切换菜单时不可输入表格
            bChanging = true;

            //先临时保存表格
            if (SaveParFile(BeltarixUtils.strPathTemplate + "F12Temp") != (int)MsgIndex.MSG_OK)
            {
                // Rolling m_CurGrid back keeps later checks and reloads aimed at the grid still on
                // screen. bChanging must be cleared on this path too, or the validators and
                // cmb_Init would stay switched off.
                m_CurGrid = oldGrid;
                bChanging = false;
                return;
            }

            //读文件和表格语言数据
            OpenParFile(BeltarixUtils.strPathTemplate + "F12Temp", m_curLangFile, true);

            //画表格
            m_pGrid[curGrid].Left = m_pGrid[(int)MenuIndex.MENU_SPMODE].Left;
            // Every grid is laid over the splice mode grid's bounds, so all grids share one place
            // on the form. Location repeats what Left and Top already set.
            m_pGrid[curGrid].Top = m_pGrid[(int)MenuIndex.MENU_SPMODE].Top;
            m_pGrid[curGrid].Width = m_pGrid[(int)MenuIndex.MENU_SPMODE].Width;
            m_pGrid[curGrid].Height = m_pGrid[(int)MenuIndex.MENU_SPMODE].Height;
            m_pGrid[curGrid].Location = m_pGrid[(int)MenuIndex.MENU_SPMODE].Location;


            // Selecting the first cell raises dgv_CurrentCellChanged. Because bChanging is still
            // true, that handler updates the tip and the scroll marker but skips cmb_Init. A grid
            // with no rows is left with no current cell.
            if (m_pGrid[curGrid].RowCount > 0)
            {
                m_pGrid[curGrid].CurrentCell = m_pGrid[curGrid].Rows[0].Cells[0];
            }

            // The new grid is shown before the old one is hidden, then it takes the focus so keys
            // go to it.
            m_pGrid[curGrid].Visible = true;
            m_pGrid[oldGrid].Visible = false;
            m_pGrid[curGrid].Focus();

            // The combo box overlay is hidden on every switch, the same way ChangeFocus and
            // dgv_CurrentCellChanged hide it.
            cmb_SpMode.Visible = false;

            // Leaving the grid at index 10 also hides btnLanguage and DatePicker, the other two
            // overlays that ChangeFocus hides.
            if (oldGrid == 10)
            {
                btnLanguage.Visible = false;
                DatePicker.Visible = false;
            }

            // The scroll markers go back to their start offset of 2, which matches a current cell
            // at row 0, column 0.
            InitScrollBar();

            // Row insert and delete are allowed only on the four mode and temperature grids, and
            // only once a file has loaded (m_Received). Any other grid, or no loaded data, leaves
            // both buttons disabled and drawn grey.
            if (curGrid == (int)MenuIndex.MENU_SPMODE || curGrid == (int)MenuIndex.MENU_HTMODE || curGrid == (int)MenuIndex.MENU_SPTEMP || curGrid == (int)MenuIndex.MENU_HTTEMP)
            {
                //熔接和加热模式可以插入新行和删除行
                if (m_Received)
                {
                    //配置参数完整情况下才可插入新行和删除行
                    picBoxNew.Enabled = true;
                    picBoxDel.Enabled = true;

                    //熔接和加热模式插入新行和删除行定义为绿色
                    ChangeBtnFace((int)btnList.NEW_BTN, (int)btnState.STATE_SMALL);
                    ChangeBtnFace((int)btnList.DEL_BTN, (int)btnState.STATE_SMALL);
                }
                else
                {
                    //参数不完整不能操作插入新行和删除行
                    picBoxNew.Enabled = false;
                    picBoxDel.Enabled = false;

                    //熔接和加热模式插入新行和删除行定义为灰色
                    ChangeBtnFace((int)btnList.NEW_BTN, (int)btnState.STATE_DISNABLE);
                    ChangeBtnFace((int)btnList.DEL_BTN, (int)btnState.STATE_DISNABLE);
                }
            }
            else
            {
                //参数和工厂设置定义为灰色
                picBoxNew.Enabled = false;
                picBoxDel.Enabled = false;

                //熔接和加热模式插入新行和删除行定义为灰色
                ChangeBtnFace((int)btnList.NEW_BTN, (int)btnState.STATE_DISNABLE);
                ChangeBtnFace((int)btnList.DEL_BTN, (int)btnState.STATE_DISNABLE);
            }

            // Indexes 3 through 10 get the parameter sub-menu labels, and ShowParamMenu highlights
            // the label for curGrid. Factory reset is enabled in this range only when m_Received
            // is set; when it is not set, picBoxInit keeps whatever state it had. Outside the
            // range the labels are hidden and reset is disabled.
            if (curGrid >= 3 && curGrid <= 10)
            {
                //参数菜单需要菜单选项
                ShowParamMenu(true, curGrid);

                //下发恢复出厂设置选项只允许在模式和参数情况下使用

                //恢复出厂设置
                if (m_Received)
                {
                    //菜单操作
                    picBoxInit.Enabled = true;

                    //按钮操作
                    ChangeBtnFace((int)btnList.INIT_BTN, (int)btnState.STATE_SMALL);
                }
            }
            else
            {
                ShowParamMenu(false, 0);

                //下发恢复出厂设置选项只允许在模式和参数情况下使用

                //恢复出厂设置
                picBoxInit.Enabled = false;

                //按钮操作
                ChangeBtnFace((int)btnList.INIT_BTN, (int)btnState.STATE_DISNABLE);
            }

            // The flag is cleared only after every control is updated, so the cell events raised
            // during the switch do not trigger validation or cmb_Init.
            bChanging = false;
        }

        //读取文件，并将它传输到表格中
        private int LoadGrid(DataGridView spGrid, DataGridView htGrid, DataGridView[] prGrid, DataGridView rdGrid,
                             DataGridView spTempGrid, DataGridView htTempGrid, ParameterModule p, string fileName, string langFile, bool bLoadData)
        {
            // ReadParFile fills Gpm from the file, or skips reading when bLoadData is false. The
            // grid loaders below then read Gpm rather than p.
            int ret = ReadParFile(p, fileName, bLoadData);
            if (ret != (int)MsgIndex.MSG_OK)
            {
                return ret;
            }

            // Only the grid named by m_CurGrid is refilled. Any index other than the four mode and
            // temperature grids and the record grid goes to LoadParametersGrid, which receives the
            // whole parTabGrids array.
            switch (m_CurGrid)
            {
                case (int)MenuIndex.MENU_SPMODE:
                    ret = LoadSpliceModeGrid(spGrid, Gpm, langFile, bLoadData);
                    break;
                case (int)MenuIndex.MENU_HTMODE:
                    ret = LoadHeaterModeGrid(htGrid, Gpm, langFile, bLoadData);
                    break;
                case (int)MenuIndex.MENU_SPTEMP:
                    ret = LoadSpTempGrid(spTempGrid, Gpm, langFile, bLoadData);
                    break;
                case (int)MenuIndex.MENU_HTTEMP:
                    ret = LoadHtTempGrid(htTempGrid, Gpm, langFile, bLoadData);
                    break;
                case (int)MenuIndex.MENU_RECORD:
                    // The record grid is filled from RecordMessages instead of the parameter
                    // structure.
                    ret = LoadRecordGrid(rdGrid, RecordMessages, langFile, bLoadData);
                    break;
                default:
                    ret = LoadParametersGrid(prGrid, Gpm, langFile, bLoadData);
                    break;
            }

            if (ret != (int)MsgIndex.MSG_OK)
            {
                return ret;
            }

            return (int)MsgIndex.MSG_OK;
        }

        //保存表格到参数文件
        //这个接口函数其他函数会调用，永远以当前菜单和以前菜单为准，而不是选择的菜单
        private int SaveGrid(DataGridView spGrid, DataGridView htGrid, DataGridView[] prGrid,
                             DataGridView rdGrid, DataGridView spTempGrid, DataGridView htTempGrid, ParameterModule p, string fileName)
        {
            int ret;
            int index;

            // There are two passes: i = 0 checks the grid being left (m_OldGrid) and i = 1 checks
            // the grid now selected (m_CurGrid). If both name the same grid, it is checked twice.
            // The first failing check returns at once, so the file is not written.
            for (int i = 0; i < 2; i++)
            {
                if (i == 0)
                {
                    index = m_OldGrid;
                }
                else
                {
                    index = m_CurGrid;
                }

                switch (index)
                {
                    case (int)MenuIndex.MENU_SPMODE:
                        ret = CheckSpliceModeGrid(spGrid, p);
                        if (ret != (int)MsgIndex.MSG_OK)
                        {
                            // The four mode and temperature grids return a code naming the grid
                            // that failed, instead of the check's own result.
                            return (int)ErrorCodeParGrid.PARATYPE_SPMODE;
                        }
                        break;
                    case (int)MenuIndex.MENU_HTMODE:
                        ret = CheckHeaterModeGrid(htGrid, p);
                        if (ret != (int)MsgIndex.MSG_OK)
                        {
                            return (int)ErrorCodeParGrid.PARATYPE_HTMODE;
                        }
                        break;
                    case (int)MenuIndex.MENU_SPTEMP:
                        ret = CheckSpTempGrid(spTempGrid, p);
                        if (ret != (int)MsgIndex.MSG_OK)
                        {
                            return (int)ErrorCodeParGrid.PARATYPE_SPTEMP;
                        }
                        break;
                    case (int)MenuIndex.MENU_HTTEMP:
                        ret = CheckHtTempGrid(htTempGrid, p);
                        if (ret != (int)MsgIndex.MSG_OK)
                        {
                            return (int)ErrorCodeParGrid.PARATYPE_HTTEMP;
                        }
                        break;
                    default:
                        // Every other index, the record grid included, goes to CheckParametersGrid
                        // together with the index. Its own error code is passed back unchanged.
                        ret = CheckParametersGrid(prGrid, p, index);
                        if (ret != (int)MsgIndex.MSG_OK)
                        {
                            return ret;
                        }
                        break;
                }
            }

            // The structure written is the pmSave field, whatever p was passed in.
            // SaveParFile(string) passes pmSave as p.
            ret = SaveParFile(pmSave, fileName);

            if (ret != (int)MsgIndex.MSG_OK)
            {
                return ret;
            }

            return (int)MsgIndex.MSG_OK;
        }

        //保存表格到参数文件
        private int SaveParFile(string fileName)
        {
            // Runs SaveGrid with the form's own grids and pmSave. A failed check or a failed write
            // comes back as its code, and a failed check leaves the file unwritten.
            int ret = SaveGrid(dgvSpMode, dgvHtMode, parTabGrids, dgvRecord, dgvSpTemp, dgvHtTemp, pmSave, fileName);

            if (ret != (int)MsgIndex.MSG_OK)
            {
                return ret;
            }

            return (int)MsgIndex.MSG_OK;
        }

        //保存参数到文件
        //与上一个函数相比，这个函数只完成保存功能，也就是进行保存的文件名是直接传进来的
        //还有保存的参数也不一定是pmSave
        private int SaveParFile(ParameterModule pm, string fileName)
        {
            // StructToBytes serialises the whole ParameterModule, and WriteAllBytes creates or
            // overwrites fileName with those bytes. Any exception shows one message and returns
            // MSG_RETURN; nothing is rethrown.
            try
            {
                File.WriteAllBytes(fileName, BeltarixUtils.StructToBytes(pm));
                return (int)MsgIndex.MSG_OK;
            }
            catch
            {
                ShowMsg("Save file error");
                return (int)MsgIndex.MSG_RETURN;
            }
        }

        //读取参数文件
        private int OpenParFile(string fileName, string langFile, bool bLoadData)
        {
            // All grids are enabled before loading, so a successful load leaves them usable. A
            // failed load disables every grid further down, which blocks edits on data that did
            // not load.
            cmb_SpMode.Visible = false;

            for (int i = 0; i < m_pGrid.Length; i++)
            {
                m_pGrid[i].Enabled = true;
            }

            int ret = LoadGrid(dgvSpMode, dgvHtMode, parTabGrids, dgvRecord, dgvSpTemp, dgvHtTemp,
                               Gpm, fileName, langFile, bLoadData);

            // Success sets m_Received, which ChangeGrid and ChangeBtnEnable then use to allow row
            // edits, saving and sending. Buttons here are only ever enabled; disabling them for
            // other grids is left to ChangeGrid.
            if (ret == (int)MsgIndex.MSG_OK)
            {
                m_Received = true;

                picBoxSave.Enabled = true;
                picBoxSend.Enabled = true;
                picBoxSaveRecord.Enabled = true;
                picBoxSetDate.Enabled = true;

                //保存和下发定义为绿色
                ChangeBtnFace((int)btnList.SAVE_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.SEND_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.SAVERD_BTN, (int)btnState.STATE_SMALL);
                ChangeBtnFace((int)btnList.SETDATE_BIN, (int)btnState.STATE_SMALL);

                if (m_CurGrid == (int)MenuIndex.MENU_SPMODE || m_CurGrid == (int)MenuIndex.MENU_HTMODE || m_CurGrid == (int)MenuIndex.MENU_SPTEMP || m_CurGrid == (int)MenuIndex.MENU_HTTEMP)
                {
                    picBoxNew.Enabled = true;
                    picBoxDel.Enabled = true;

                    //熔接和加热模式插入新行和删除行定义为绿色
                    ChangeBtnFace((int)btnList.NEW_BTN, (int)btnState.STATE_SMALL);
                    ChangeBtnFace((int)btnList.DEL_BTN, (int)btnState.STATE_SMALL);
                }

                // Factory reset uses the same index range, 3 to 10, as in ChangeGrid.
                if (m_CurGrid >= 3 && m_CurGrid <= 10)
                {
                    //恢复出厂设置只允许在参数和模式情况下使用

                    //恢复出厂设置
                    picBoxInit.Enabled = true;

                    //恢复出厂设置定义为绿色
                    ChangeBtnFace((int)btnList.INIT_BTN, (int)btnState.STATE_SMALL);
                }

                return (int)MsgIndex.MSG_OK;
            }
            else
            {
                //参数不正确，表格置为不可用
                for (int i = 0; i < m_pGrid.Length; i++)
                {
                    m_pGrid[i].Enabled = false;
                }

                return ret;
            }
        }

        //读取参数文件
        private int ReadParFile(ParameterModule p, string fileName, bool bLoadData)
        {
            // With bLoadData false the file is not opened, and Gpm, pmSave and sLangurageFlag0
            // keep their old values. LoadGrid still calls the grid loader, so langFile can be
            // applied to the grid.
            if (!bLoadData)
            {
                //仅读文件语言，不加载数据
                return (int)MsgIndex.MSG_OK;
            }

            // BytesToStruct lays the file's bytes onto the ParameterModule layout. A missing or
            // unreadable file, or a failed conversion, ends in the catch below. On success Gpm and
            // pmSave both hold the loaded values, so a later save writes this data back.
            try
            {
                //按照ParameterModule结构体读取文件
                Gpm = (ParameterModule)BeltarixUtils.BytesToStruct(File.ReadAllBytes(fileName), typeof(ParameterModule));

                // The language flag is turned into lowercase hexadecimal without padding; for
                // example, 255 becomes "ff".
                sLangurageFlag0 = Convert.ToString((long)Gpm.MachineParameter.lLangFlag0, 16);

                //更改保存文件地址
                pmSave = Gpm;

                return (int)MsgIndex.MSG_OK;
            }
            catch
            {
                ShowMsg("Open file error");
                return (int)MsgIndex.MSG_RETURN;
            }
        }

        //画进度条
        private void DrawProgressBar(int Pos, int Style)
        {
            // While the form is minimized, both bars are left as they are.
            if (WindowState == FormWindowState.Minimized)
            {
                return;
            }

            // Style 0 swaps the standard bar for the picture box and reshapes that box from
            // ProgressBar.bmp through BitmapRegion; Pos is ignored in that case. Any other Style
            // shows the standard bar at Pos. Pos must lie between the bar's Minimum and Maximum,
            // or setting Value throws.
            if (Style == 0)
            {
                progressBar.Visible = false;
                picBoxprgsBar.Visible = true;
                BitmapRegion.CreateControlRegion(picBoxprgsBar, strTobmp(strPath + "ProgressBar.bmp"));
            }
            else
            {
                progressBar.Visible = true;
                picBoxprgsBar.Visible = false;
                progressBar.Value = Pos;
            }
        }

        //显示参数菜单
        private void ShowParamMenu(bool bVisable, int Index)
        {
            // All eight labels are shown or hidden together and reset to black, then the label
            // matching Index turns white. An Index that matches no case, such as the 0 that
            // ChangeGrid passes when hiding, leaves every label black.
            labUserInfo.Visible = bVisable;
            labEncrypt.Visible = bVisable;
            labFactSystem.Visible = bVisable;
            labFactMotor.Visible = bVisable;
            labFactMotorDis.Visible = bVisable;
            labFactCamera.Visible = bVisable;
            labSpOption.Visible = bVisable;
            labMachine.Visible = bVisable;

            labUserInfo.ForeColor = Color.Black;
            labEncrypt.ForeColor = Color.Black;
            labFactSystem.ForeColor = Color.Black;
            labFactMotor.ForeColor = Color.Black;
            labFactMotorDis.ForeColor = Color.Black;
            labFactCamera.ForeColor = Color.Black;
            labSpOption.ForeColor = Color.Black;
            labMachine.ForeColor = Color.Black;

            switch (Index)
            {
                case (int)MenuIndex.MENU_USERINFO:
                    //用户选项
                    labUserInfo.ForeColor = Color.White;
                    break;
                case (int)MenuIndex.MENU_ENCRYPT:
                    //用户加密
                    labEncrypt.ForeColor = Color.White;
                    break;
                case (int)MenuIndex.MENU_FACTSYSTEM:
                    //设备测试
                    labFactSystem.ForeColor = Color.White;
                    break;
                case (int)MenuIndex.MENU_FACTMOTOR:
                    //工厂选项
                    labFactMotor.ForeColor = Color.White;
                    break;
                case (int)MenuIndex.MENU_FACTMOTORDIS:
                    //工厂设置
                    labFactMotorDis.ForeColor = Color.White;
                    break;
                case (int)MenuIndex.MENU_FACTCAMERA:
                    //工厂标定数据
                    labFactCamera.ForeColor = Color.White;
                    break;
                case (int)MenuIndex.MENU_SPOPTION:
                    //熔接选项
                    labSpOption.ForeColor = Color.White;
                    break;
                case (int)MenuIndex.MENU_MACHINE:
                    //机器选项
                    labMachine.ForeColor = Color.White;
                    break;
            }
        }

        //显示消息
        private void ShowMsg(string msg)
        {
            // ShowDialog blocks until the user closes the box, so every caller waits for the user
            // before it goes on and returns its code.
            frmShowMessage showmsg = new frmShowMessage(msg, (int)ShowMessage.MB_OK);
            showmsg.StartPosition = FormStartPosition.CenterParent;
            showmsg.ShowDialog();
        }

        //切换参数时不可输入参数表格，接收数据的时候不可输入参数表格
        private void ChangeBtnEnable(bool bEnable)
        {
            // The navigation buttons follow bEnable directly.
            picBoxSpliceMode.Enabled = bEnable;
            picBoxHeaterMode.Enabled = bEnable;
            picBoxRecord.Enabled = bEnable;
            picBoxSpliceTemp.Enabled = bEnable;
            picBoxHeaterTemp.Enabled = bEnable;
            picBoxChPwd.Enabled = bEnable;
            picBoxExit.Enabled = bEnable;
            picBoxRec.Enabled = bEnable;
            picBoxOpen.Enabled = bEnable;

            picBoxFlashPar.Enabled = bEnable;

            // Disabling also marks the port busy and turns off every data action. Enabling clears
            // m_ComBusy and restores the data actions under the same rules as ChangeGrid: save,
            // send, record save and date need m_Received; row insert and delete also need one of
            // the four mode or temperature grids; factory reset also needs an index from 3 to 10.
            // Button faces are not redrawn here.
            if (!bEnable)
            {
                m_ComBusy = true;

                picBoxSave.Enabled = false;
                picBoxSaveRecord.Enabled = false;
                picBoxSend.Enabled = false;
                picBoxSetDate.Enabled = false;

                //恢复出厂设置不允许操作
                picBoxInit.Enabled = false;

                //插入新行和删除行不允许操作
                picBoxNew.Enabled = false;
                picBoxDel.Enabled = false;
            }
            else
            {
                m_ComBusy = false;

                if (m_Received)
                {
                    picBoxSave.Enabled = true;
                    picBoxSend.Enabled = true;
                    picBoxSaveRecord.Enabled = true;
                    picBoxSetDate.Enabled = true;

                    if (m_CurGrid == (int)MenuIndex.MENU_SPMODE || m_CurGrid == (int)MenuIndex.MENU_HTMODE || m_CurGrid == (int)MenuIndex.MENU_SPTEMP || m_CurGrid == (int)MenuIndex.MENU_HTTEMP)
                    {
                        //熔接和加热模式可以插入新行和删除行
                        picBoxNew.Enabled = true;
                        picBoxDel.Enabled = true;
                    }

                    if (m_CurGrid >= 3 && m_CurGrid <= 10)
                    {
                        //恢复出厂设置只允许在模式和参数情况下使用

                        //恢复出厂设置
                        picBoxInit.Enabled = true;
                    }
                }
                else
                {
                    picBoxSave.Enabled = false;
                    picBoxSend.Enabled = false;
                    picBoxSaveRecord.Enabled = false;
                    picBoxSetDate.Enabled = false;
                    //插入新行和删除行不允许操作
                    picBoxNew.Enabled = false;
                    picBoxDel.Enabled = false;

                    //恢复出厂设置不允许操作
                    picBoxInit.Enabled = false;
                }
            }
        }

        //画滚动条
        private void ReDrawScrollBar(int Col, int Row)
        {
            // While the user drags a marker, its position comes from the drag and not from the
            // current cell.
            if (m_VerDrag || m_HorDrag)
            {
                return;
            }

            int markerPos;
            //垂直滚动
            if (m_pGrid[m_CurGrid].RowCount > 1)
            {
                // The row maps linearly onto the track: row 0 gives 0 and the last row gives
                // MAX_HEIGHT_F. For 11 rows, row 5 lands at half of MAX_HEIGHT_F. A grid with one
                // row skips this block, which avoids dividing by zero and leaves the marker where
                // it is.
                markerPos = (int)(Row * MAX_HEIGHT_F / (m_pGrid[m_CurGrid].RowCount - 1));
                // The offset of 2 matches InitScrollBar. A position at or past the end of the
                // track is clamped to MAX_HEIGHT.
                if ((markerPos + 2) < MAX_HEIGHT)
                {
                    picBoxVPoint.Top = markerPos + 2;
                }
                else
                {
                    picBoxVPoint.Top = MAX_HEIGHT;
                }
            }
            //水平滚动
            if (m_pGrid[m_CurGrid].ColumnCount > 1)
            {
                // Columns map onto the horizontal track the same way, with the same offset of 2
                // and a clamp to MAX_WIDTH.
                markerPos = (int)(Col * MAX_WIDTH_F / (m_pGrid[m_CurGrid].ColumnCount - 1));
                if ((markerPos + 2) < MAX_WIDTH)
                {
                    picBoxHPoint.Left = markerPos + 2;
                }
                else
                {
                    picBoxHPoint.Left = MAX_WIDTH;
                }
            }
        }

        //初始化滚动条
        private void InitScrollBar()
        {
            // 2 is the markers' start offset, the same one ReDrawScrollBar adds to each position.
            picBoxVPoint.Top = 2;
            picBoxHPoint.Left = 2;
        }

        //将BCD码转化为整数
        private uint BcdToInt(uint lBcd)
        {
            uint tmp;
            uint iInt = 0;

            // Each nibble is one decimal digit, most significant first: 0x12345678 gives 12345678
            // and 0x00000905 gives 905. The top nibble needs no mask after the 28-bit shift.
            // Nibbles above 9 are not rejected; 0x0000000A adds 10.
            tmp = lBcd >> 28;
            if (tmp != 0)
            {
                iInt += tmp * 10000000;
            }

            tmp = lBcd & 0x0F000000;
            if (tmp != 0)
            {
                iInt += (tmp >> 24) * 1000000;
            }

            tmp = lBcd & 0x00F00000;
            if (tmp != 0)
            {
                iInt += (tmp >> 20) * 100000;
            }

            tmp = lBcd & 0x000F0000;
            if (tmp != 0)
            {
                iInt += (tmp >> 16) * 10000;
            }

            tmp = lBcd & 0x0000F000;
            if (tmp != 0)
            {
                iInt += (tmp >> 12) * 1000;
            }

            tmp = lBcd & 0x00000F00;
            if (tmp != 0)
            {
                iInt += (tmp >> 8) * 100;
            }

            tmp = lBcd & 0x000000F0;
            if (tmp != 0)
            {
                iInt += (tmp >> 4) * 10;
            }

            tmp = lBcd & 0x0000000F;
            if (tmp != 0)
            {
                iInt += tmp;
            }

            return iInt;
        }

        //将整数转化为BCD码
        private uint IntToBcd(uint iInt)
        {
            uint lBcd = 0;

            // Values above 99999999 do not fit in eight nibbles and return 0.
            if (iInt >= 0 && iInt <= 99999999)
            {
                // Each step puts one digit into its nibble and keeps the remainder. For 1234, the
                // top four steps are skipped and the result builds as 0x1000, 0x1200, 0x1230, then
                // 0x1234.
                if (iInt >= 10000000)
                {
                    lBcd = lBcd | (((uint)(iInt / 10000000)) << 28);
                    iInt %= 10000000;
                }

                if (iInt >= 1000000)
                {
                    lBcd = lBcd | (((uint)(iInt / 1000000)) << 24);
                    iInt %= 1000000;
                }

                if (iInt >= 100000)
                {
                    lBcd = lBcd | (((uint)(iInt / 100000)) << 20);
                    iInt %= 100000;
                }

                if (iInt >= 10000)
                {
                    lBcd = lBcd | (((uint)(iInt / 10000)) << 16);
                    iInt %= 10000;
                }

                if (iInt >= 1000)
                {
                    lBcd = lBcd | (((uint)(iInt / 1000)) << 12);
                    iInt %= 1000;
                }

                if (iInt >= 100)
                {
                    lBcd = lBcd | (((uint)(iInt / 100)) << 8);
                    iInt %= 100;
                }

                if (iInt >= 10)
                {
                    lBcd = lBcd | (((uint)(iInt / 10)) << 4);
                    iInt %= 10;
                }

                lBcd = lBcd | iInt;
            }

            return lBcd;
        }

        //crc32校验
        private uint crc32c(byte[] data, int length)
        {
            uint i;
            uint crc = 0;

            // The CRC is table-driven, one byte per step: the low byte of crc XOR the data byte
            // picks a table entry, which is then XORed with crc shifted right by 8. The start
            // value is 0 and no final XOR is applied. length must not exceed data.Length; a length
            // of 0 returns 0.
            for (i = 0; i < length; i++)
            {
                crc = crc32c_table[((int)crc ^ data[i]) & 0xff] ^ (crc >> 8);
            }

            return crc;
        }

        //显示单元提示
        private void ShowCellTipText(int row, int col)
        {
            // Each grid has a tip array indexed by row, so row must fall within that array; col
            // only picks the cell. The record grid has no case, so its tips are left unchanged.
            switch (m_CurGrid)
            {
                case (int)MenuIndex.MENU_SPMODE:
                    m_pGrid[m_CurGrid].Rows[row].Cells[col].ToolTipText = spModeTipText[row];
                    break;
                case (int)MenuIndex.MENU_HTMODE:
                    m_pGrid[m_CurGrid].Rows[row].Cells[col].ToolTipText = htModeTipText[row];
                    break;
                case (int)MenuIndex.MENU_USERINFO:
                    m_pGrid[m_CurGrid].Rows[row].Cells[col].ToolTipText = UserInfoTipText[row];
                    break;
                case (int)MenuIndex.MENU_ENCRYPT:
                    m_pGrid[m_CurGrid].Rows[row].Cells[col].ToolTipText = EncryptTipText[row];
                    break;
                case (int)MenuIndex.MENU_FACTSYSTEM:
                    m_pGrid[m_CurGrid].Rows[row].Cells[col].ToolTipText = FactSystemTipText[row];
                    break;
                case (int)MenuIndex.MENU_FACTMOTOR:
                    m_pGrid[m_CurGrid].Rows[row].Cells[col].ToolTipText = FactMotorTipText[row];
                    break;
                case (int)MenuIndex.MENU_FACTMOTORDIS:
                    m_pGrid[m_CurGrid].Rows[row].Cells[col].ToolTipText = FactMotorDisTipText[row];
                    break;
                case (int)MenuIndex.MENU_FACTCAMERA:
                    m_pGrid[m_CurGrid].Rows[row].Cells[col].ToolTipText = FactCameraTipText[row];
                    break;
                case (int)MenuIndex.MENU_SPOPTION:
                    m_pGrid[m_CurGrid].Rows[row].Cells[col].ToolTipText = OptionTipText[row];
                    break;
                case (int)MenuIndex.MENU_MACHINE:
                    m_pGrid[m_CurGrid].Rows[row].Cells[col].ToolTipText = MachineTipText[row];
                    break;
                case (int)MenuIndex.MENU_SPTEMP:
                    m_pGrid[m_CurGrid].Rows[row].Cells[col].ToolTipText = SpTempTipText[row];
                    break;
                case (int)MenuIndex.MENU_HTTEMP:
                    m_pGrid[m_CurGrid].Rows[row].Cells[col].ToolTipText = HtTempTipText[row];
                    break;
            }
        }

        //将BCD转化为整数
        private uint BcdToIntDate(uint lBcd)
        {
            uint iInt = 0;

            // An input of 0, or anything above 0x99999999, returns 0.
            if (lBcd > 0 && lBcd <= 0x99999999)
            {
                // Each step adds the top remaining digit only when the value lies in that digit's
                // all-decimal range, then strips it. For 0x00123456, the first two steps are
                // skipped and 1, 2, 3, 4, 5 and 6 are added at their weights, giving 123456. A
                // zero digit fails its range test and adds nothing: 0x1020 adds 1000, then 20,
                // then nothing, giving 1020.
                if (lBcd >= 0x10000000 && lBcd <= 0x99999999)
                {
                    iInt += (lBcd >> 28) * 10000000;
                    lBcd %= 0x10000000;
                }

                if (lBcd >= 0x01000000 && lBcd <= 0x09999999)
                {
                    iInt += (lBcd >> 24) * 1000000;
                    lBcd %= 0x1000000;
                }

                if (lBcd >= 0x00100000 && lBcd <= 0x00999999)
                {
                    iInt += (lBcd >> 20) * 100000;
                    lBcd %= 0x100000;
                }

                if (lBcd >= 0x00010000 && lBcd <= 0x00099999)
                {
                    iInt += (lBcd >> 16) * 10000;
                    lBcd %= 0x10000;
                }

                if (lBcd >= 0x00001000 && lBcd <= 0x00009999)
                {
                    iInt += (lBcd >> 12) * 1000;
                    lBcd %= 0x1000;
                }

                if (lBcd >= 0x00000100 && lBcd <= 0x00000999)
                {
                    iInt += (lBcd >> 8) * 100;
                    lBcd %= 0x100;
                }

                if (lBcd >= 0x00000010 && lBcd <= 0x00000099)
                {
                    iInt += (lBcd >> 4) * 10;
                    lBcd %= 0x10;
                }

                if (lBcd >= 0x00000001 && lBcd <= 0x00000009)
                {
                    iInt += lBcd;
                }
            }

            return iInt;
        }

        //修改编辑框焦点
        private void ChangeFocus()
        {
            // Acts only while a cell is being typed into (the key filters set bEditingCell), data
            // has loaded, and the last validation passed.
            if (!m_Received || bCellValidatedError || !bEditingCell)
            {
                return;
            }

            int y = m_pGrid[m_CurGrid].CurrentCell.RowIndex;
            int x = m_pGrid[m_CurGrid].CurrentCell.ColumnIndex;

            // Moving the current cell ends the edit, which raises CellValidating on the new value.
            // The cell moves up one row; from row 0 it moves down to row 1; in a one-row grid it
            // moves left, or to column 1 from column 0. For example, row 0, column 2 of a 5-row
            // grid moves to row 1, column 2. The one-row, column-0 case needs at least two
            // columns.
            if (y > 0)
            {
                m_pGrid[m_CurGrid].CurrentCell = m_pGrid[m_CurGrid][x, y - 1];
            }
            else
            {
                if (m_pGrid[m_CurGrid].Rows.Count > 1)
                {
                    m_pGrid[m_CurGrid].CurrentCell = m_pGrid[m_CurGrid][x, 1];
                }
                else
                {
                    if (x > 0)
                    {
                        m_pGrid[m_CurGrid].CurrentCell = m_pGrid[m_CurGrid][x - 1, y];
                    }
                    else
                    {
                        m_pGrid[m_CurGrid].CurrentCell = m_pGrid[m_CurGrid][1, y];
                    }
                }

            }

            // The overlay editors are hidden once the cell has moved.
            cmb_SpMode.Visible = false;
            btnLanguage.Visible = false;
            DatePicker.Visible = false;
        }

        //USB断开
        private void USBRemoveHandler(object sender, EventArrivedEventArgs e)
        {
            // Only deletion events are handled. USB.WhoUSBControllerDevice lists the controller
            // devices named in the event.
            if (e.NewEvent.ClassPath.ClassName == "__InstanceDeletionEvent")
            {
                USBControllerDevice[] deleteDevices = USB.WhoUSBControllerDevice(e);
                for (int i = 0; i < deleteDevices.Length; i++)
                {
                    // The pattern picks out the "VID_xxxx&PID_xxxx" part of the Dependent string.
                    // Substring(4, 4) is the four hex digits after VID_, and Substring(13, 4) the
                    // four after &PID_; each is parsed as hexadecimal.
                    string str = @"VID_[0-9|A-F]{4}&PID_[0-9|A-F]{4}";
                    Match match = Regex.Match(deleteDevices[i].Dependent, str);
                    // Devices without this pattern are ignored. Among matches, only the single
                    // vendor and product pair compared below leads to the shutdown.
                    if (match.Success)
                    {
                        //检测到的USB设备为当前加工检测的相机
                        if (System.Convert.ToInt32(match.Value.Substring(4, 4), 16) == 0x0525 && System.Convert.ToInt32(match.Value.Substring(13, 4), 16) == 0xa4a7)
                        {
                            //有可能是USB串口U+，需要关闭串口
                            if (serialPort.IsOpen)
                            {
                                // An exception from Close is taken to mean the port is already
                                // gone, and it is ignored.
                                try
                                {
                                    serialPort.Close();
                                }
                                catch
                                {
                                    //异常则认为已经关闭了
                                }
                            }

                            //关闭USB消息监控
                            usbwatcher.RemoveUSBEventWatcher();

                            //弹出提示框
                            MessageBox.Show("The USB device probably has been pulled out,the program will automatically exit.\nPlease check USB,then restart the program.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            //主动退出，不要再关闭USB消息监控
                            isManualRemove = true;
                            // This form closes and parentForm is shown again.
                            Close();
                            parentForm.Show();
                        }
                    }
                }
            }
        }

        //建立握手过程
        private int StartLinuxCom()
        {
            //打开串口
            if (OpenComPort() != (int)MsgIndex.MSG_OK)
            {
                return (int)MsgIndex.MSG_RETURN;
            }

            // m_LinuxComStart becomes true only after CheckHands succeeds, and it is cleared by
            // CloseComPort and by the failure below. A failed re-handshake after an earlier
            // success adds a reconnect prompt. A failed first handshake shows no prompt beyond
            // CheckHands' own timeout message. Both failures return MSG_RETURN.
            if (m_LinuxComStart)
            {
                //如果上次启动成功
                if (CheckHands() != (int)MsgIndex.MSG_OK)
                {
                    ShowMsg("Please check connect then click ok to restart splicer com");

                    m_LinuxComStart = false;

                    return (int)MsgIndex.MSG_RETURN;
                }
            }
            else
            {
                //如果是首次握手
                if (CheckHands() != (int)MsgIndex.MSG_OK)
                {
                    return (int)MsgIndex.MSG_RETURN;
                }
            }

            return (int)MsgIndex.MSG_OK;
        }

        //检测linux是否已经正常启动
        private int CheckHands()
        {
            // iTime counts 100 ms waits. Reaching 50, after 49 sleeps or about 4.9 seconds, ends
            // the wait as a timeout.
            int iTime = 1;

            // bStartAppFlag lets serialPort_DataReceived set bStartOK when a read begins with
            // 0xbb. It is cleared on every exit so that later replies are not taken for
            // handshakes.
            bStartOK = false;
            bStartAppFlag = true;

            Byte[] data = new Byte[5];

            data[0] = Convert.ToByte("0x10", 16);
            data[1] = Convert.ToByte("0x00", 16);
            data[2] = Convert.ToByte("0xbb", 16);
            data[3] = Convert.ToByte("0xaa", 16);
            data[4] = Convert.ToByte("0x01", 16);

            //二代机和三代机都加入串口状态检查，防止出现没有监测到USB消失却进入查询设备状态
            serialPort.Write(data, 0, 5);

            // The loop polls a flag that is set on the serial port's event thread, and DoEvents
            // keeps the form responding between sleeps. If the port is found closed at a resend
            // check, the wait ends without a message.
            while (!bStartOK)
            {
                if (iTime % 400 == 0)
                {
                    if (serialPort.IsOpen)
                    {
                        serialPort.Write(data, 0, 5);
                    }
                    else
                    {
                        bStartAppFlag = false;
                        return (int)MsgIndex.MSG_RETURN;
                    }
                }

                Thread.Sleep(100);
                Application.DoEvents();
                iTime++;
                if (iTime == 50)
                {
                    ShowMsg("Splicer not respond");
                    bStartAppFlag = false;
                    return (int)MsgIndex.MSG_RETURN;
                }
            }

            bStartAppFlag = false;
            m_LinuxComStart = true;
            return (int)MsgIndex.MSG_OK;
        }

        //发送解锁命令
        private int UnlockMachine()
        {
            // iTime counts 200 ms waits. At 50 the wait gives up, after about 9.8 seconds.
            int iTime = 1;

            // The flag is raised before the frame is written, so a fast reply starting with 0xaa
            // is not missed. serialPort_DataReceived clears the flag, and that ends the loop
            // below.
            bUnlockMachineFlag = true;

            Byte[] data = new Byte[5];
            data[0] = Convert.ToByte("0x0f", 16);//解锁机器
            data[1] = Convert.ToByte("0x00", 16);
            data[2] = Convert.ToByte("0x00", 16);
            data[3] = Convert.ToByte("0xAA", 16);
            data[4] = Convert.ToByte("0xA5", 16);

            if (serialPort.IsOpen)
            {
                serialPort.Write(data, 0, 5);
            }
            else
            {
                // A closed port also runs CloseComPort, which resets the wait flags and
                // m_LinuxComStart.
                bUnlockMachineFlag = false;
                CloseComPort();
                return (int)MsgIndex.MSG_RETURN;
            }

            Thread.Sleep(10);
            Application.DoEvents();

            while (bUnlockMachineFlag)
            {
                Thread.Sleep(200);
                Application.DoEvents();
                iTime++;

                if (iTime == 50)
                {
                    ShowMsg("Splicer not respond");
                    bUnlockMachineFlag = false;
                    return (int)MsgIndex.MSG_RETURN;
                }
            }

            return (int)MsgIndex.MSG_OK;
        }

        //打开串口
        private int OpenComPort()
        {
            // An open port is used as it is. PortName cannot be changed while the port is open, so
            // m_ComNo is not applied in that case.
            if (serialPort.IsOpen)
            {
                return (int)MsgIndex.MSG_OK;
            }

            // If no port has been chosen yet, the user is asked to pick one.
            if (m_ComNo == String.Empty)
            {
                ShowMsg("Please select com port");
                return (int)MsgIndex.MSG_RETURN;
            }

            serialPort.PortName = m_ComNo;
            // A port in use or gone throws; it is then reported as not open.
            try
            {
                serialPort.Open();
            }
            catch
            {
            }
            if (!serialPort.IsOpen)
            {
                ShowMsg("Port open error");
                return (int)MsgIndex.MSG_RETURN;
            }

            return (int)MsgIndex.MSG_OK;
        }

        //关闭串口
        private void CloseComPort()
        {
            // Clearing the wait flags stops serialPort_DataReceived from filling dataPack or
            // flagging save replies. Clearing m_LinuxComStart makes the next StartLinuxCom treat
            // its handshake as a first one.
            bRecFlag = false; //不等待应答数据

            bSaveToMFlag = false;//不等待应答数据

            m_LinuxComStart = false;

            //关闭串口的同时会关闭USB消息监控
            if (serialPort.IsOpen)
            {
                // An exception on Close is taken to mean the USB device is gone: the watcher is
                // removed, the user is warned, and the whole application exits.
                try
                {
                    serialPort.Close();
                }
                catch
                {
                    //关闭USB消息监控
                    usbwatcher.RemoveUSBEventWatcher();

                    //弹出提示框
                    MessageBox.Show("The USB device probably has been pulled out,the program will automatically exit.\nPlease check USB,then restart the program.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    //关闭消息
                    Application.Exit();
                }
            }
        }

        //串口通讯
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            //防止退出时还收
            if (!serialPort.IsOpen)
            {
                return;
            }

            // All waiting bytes are read in one go. A count of zero returns early, so data[0]
            // below always exists.
            int count = serialPort.BytesToRead;
            if (count <= 0)
            {
                return;
            }

            Byte[] data = new Byte[count];

            serialPort.Read(data, 0, count);

            //接收应答数据
            if (bRecFlag)
            {
                // dataPack holds at most 137 bytes counted from packPos. A chunk that would
                // overflow it is dropped together with the rest of the input buffer, and packPos
                // keeps its value. For example, packPos 130 plus 10 new bytes gives 140, so that
                // chunk is dropped.
                if (packPos + count > 137)
                {
                    serialPort.DiscardInBuffer();

                    return;
                }

                Array.Copy(data, 0, dataPack, packPos, count);
                packPos += count;
            }

            // Each check below runs only while its flag is raised and looks only at the first byte
            // of this read. While saving, 0xff sets bSendOK and 0xfe sets bEndOK.
            if (bSaveToMFlag)
            {
                if (data[0] == 0xff)
                {
                    bSendOK = true;
                }

                if (data[0] == 0xfe)
                {
                    bEndOK = true;
                }
            }

            //应答握手
            if (bStartAppFlag)
            {
                if (data[0] == 0xbb)
                {
                    bStartOK = true;
                }
            }

            //应答解锁数据
            if (bUnlockMachineFlag)
            {
                if (data[0] == 0xaa)
                {
                    bUnlockMachineFlag = false;
                }
            }

            if (bGetLength)
            {
                // The four bytes of the length reply may come over more than one read.
                lengthBytes.AddRange(data);
                if (lengthBytes.Count >= 4)
                {
                    // BitConverter reads the first four bytes in the machine's byte order; any
                    // bytes past four stay in lengthBytes. lengthBytes is not emptied here, so it
                    // has to be empty before bGetLength is raised for the next reply.
                    receiveLength = BitConverter.ToInt32(lengthBytes.ToArray(), 0);
                    bGetLength = false;
                }
            }

            if (bGetLangFlag)
            {
                // The language configuration is the first byte of the first read after
                // bGetLangFlag is raised, and the flag drops at once.
                LangConfig = data[0];
                bGetLangFlag = false;
            }
        }

        /// <summary>
        /// Each wheel event moves the current cell one row within the same column: up for a
        /// positive Delta, down otherwise, stopping at the first and last rows. After a failed
        /// validation, the wheel only repeats the error message.
        /// </summary>
        private void dgv_MouseWheel(object sender, MouseEventArgs e)
        {
            if (bCellValidatedError)
            {
                ShowMsg("The Latest data Input error!");
                return;
            }

            DataGridView dgv = (DataGridView)sender;

            int y, x;

            if (dgv.CurrentCell != null)
            {
                x = dgv.CurrentCell.ColumnIndex;
                y = dgv.CurrentCell.RowIndex;

                if (e.Delta > 0)
                {
                    if (y > 0)
                    {
                        dgv.CurrentCell = dgv[x, y - 1];
                    }
                }
                else
                {
                    if (y < dgv.Rows.Count - 1)
                    {
                        dgv.CurrentCell = dgv[x, y + 1];
                    }
                }
            }
        }

        private void dgv_CurrentCellChanged(object sender, EventArgs e)
        {
            // Taken together, the three tests below leave toolStripMenuItem4 enabled only while
            // sValue holds something and the current grid is iGrid.
            if (m_CurGrid != iGrid)
            {
                toolStripMenuItem4.Enabled = false;
            }

            if (sValue.Count == 0)
            {
                toolStripMenuItem4.Enabled = false;

            }

            if (sValue.Count != 0 && m_CurGrid == iGrid)
            {
                toolStripMenuItem4.Enabled = true;
            }

            //防止光标消失发生错误
            if (m_pGrid[m_CurGrid].CurrentCell == null)
            {
                return;
            }

            cmb_SpMode.Visible = false;

            // The validators and key filters use g_CurRow to pick the row's rule, so it has to
            // follow every cell move.
            g_CurRow = m_pGrid[m_CurGrid].CurrentCell.RowIndex;
            g_CurCol = m_pGrid[m_CurGrid].CurrentCell.ColumnIndex;

            ShowCellTipText(g_CurRow, g_CurCol);

            ReDrawScrollBar(g_CurCol, g_CurRow);

            // cmb_Init runs only for moves made by the user, not while a file opens, a grid
            // switches, or data is being received.
            if (!bOpening && !bChanging && !bReceiving)
            {
                cmb_Init();
            }
        }

        /// <summary>
        /// Starting an edit also runs cmb_Init, the same as a cell move does.
        /// </summary>
        private void dgv_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            cmb_Init();
        }

        private void dgvSpMode_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Both flags are reset on each validation, and bCellValidatedError is set again below
            // on a bad value, which then blocks ChangeFocus and the mouse wheel. e.Cancel is never
            // set, so the user is told about the error but is not held in the cell.
            bCellValidatedError = false;
            bEditingCell = false;

            if (bChanging)
            {
                return;
            }

            if (m_CurGrid != (int)MenuIndex.MENU_SPMODE)
            {
                return;
            }

            // A cell whose stored Value is null or empty is not checked.
            if (dgvSpMode.CurrentCell.Value == null || dgvSpMode.CurrentCell.Value.ToString() == "")
            {
                return;
            }

            tabStruct[] SpMode = SpMode_Table;

            // Display-only, on/off and list rows are not checked. Text rows are limited to max
            // characters, not counting NUL characters. Every other row must parse as a number
            // within min and max.
            if (SpMode[g_CurRow].type == (int)EditType.DIS_ALPHA || SpMode[g_CurRow].type == (int)EditType.DIS_HEX || SpMode[g_CurRow].type == 8 || SpMode[g_CurRow].type == 9)
            {
                return;
            }

            //类型是字符串
            if (SpMode[g_CurRow].type == (int)EditType.INC_ALPHA)
            {
                // With max 8, "ABC" followed by five NUL characters counts as 3 and passes.
                if (e.FormattedValue.ToString().Replace("\0", null).Length > SpMode[g_CurRow].max)
                {
                    bCellValidatedError = true;
                    ShowMsg(dgvSpMode.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + spModeTipText[g_CurRow]);
                }
                return;
            }

            double dValue;

            //不是数
            if (!double.TryParse(e.FormattedValue.ToString(), out dValue))
            {
                // A decimal point is allowed here. TryParse uses the current culture.
                bCellValidatedError = true;
                ShowMsg("Input wrong");
                return;
            }

            //输入值不合法
            if (dValue > SpMode[g_CurRow].max || dValue < SpMode[g_CurRow].min)
            {
                // For example, with min 0 and max 100, "150" fails here, and the message shows the
                // row header with the row's tip text as the allowed range.
                bCellValidatedError = true;
                ShowMsg(dgvSpMode.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + spModeTipText[g_CurRow]);
                return;
            }
        }

        private void dgvSpMode_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The handler is attached to the editing control once (taken off first, as the control
            // is reused), and it uses g_CurRow to find the rule for the row being edited.
            CellEdit = (DataGridViewTextBoxEditingControl)e.Control;
            // The cast assumes a text-box editor. SelectAll means the first key typed replaces the
            // whole value.
            CellEdit.SelectAll();
            CellEdit.KeyPress -= new KeyPressEventHandler(SpModeCells_KeyPress);
            CellEdit.KeyPress += new KeyPressEventHandler(SpModeCells_KeyPress);
        }

        private void SpModeCells_KeyPress(object sender, KeyPressEventArgs e)
        {
            // bEditingCell tells ChangeFocus that an edit is in progress. Every key starts out
            // rejected (Handled true) and gets through only if a rule below lets it.
            bEditingCell = true;
            e.Handled = true;

            tabStruct[] SpMode = SpMode_Table;

            // Display-only rows accept no keys.
            if (SpMode[g_CurRow].type == (int)EditType.DIS_ALPHA || SpMode[g_CurRow].type == (int)EditType.DIS_HEX)
            {
                return;
            }

            //字符串类型
            if (SpMode[g_CurRow].type == (int)EditType.INC_ALPHA)
            {
                // Text rows accept any key; their length is checked when the cell is validated.
                e.Handled = false;
                return;
            }

            //只接收0到9的数字和小数点，不接收其他键盘输入
            if (SpMode[g_CurRow].strFlag == "Gap Position")
            {
                //gap position可以为负
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 0x08 || e.KeyChar == 0x0d || e.KeyChar == 0x2d)
                {
                    // Gap Position rows take digits, backspace (0x08), Enter (0x0d) and minus
                    // (0x2d), but no decimal point. Float rows take the decimal point (0x2E)
                    // instead of minus. All other rows take only digits, backspace and Enter.
                    e.Handled = false;
                }
            }
            else if (SpMode[g_CurRow].type == (int)EditType.INC_FLOAT)
            {
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 0x08 || e.KeyChar == 0x0d || e.KeyChar == 0x2E)
                {
                    e.Handled = false;
                }
            }
            else
            {
                //除gap position和小数之外的只能接收数字
                if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 0x08 || e.KeyChar == 0x0d)
                {
                    e.Handled = false;
                }
            }
        }

        private void dgvHtMode_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Follows the same flow as the splice mode validator, except that numbers must parse
            // as Int32.
            bEditingCell = false;
            bCellValidatedError = false;

            if (bChanging)
            {
                return;
            }

            if (m_CurGrid != (int)MenuIndex.MENU_HTMODE)
            {
                return;
            }

            if (dgvHtMode.CurrentCell.Value == null || dgvHtMode.CurrentCell.Value.ToString() == "")
            {
                return;
            }

            tabStruct[] htmode = HtMode_Table;

            if (htmode[g_CurRow].type == (int)EditType.DIS_ALPHA || htmode[g_CurRow].type == (int)EditType.DIS_HEX || htmode[g_CurRow].type == 8 || htmode[g_CurRow].type == 9)
            {
                return;
            }

            //字符串类型
            if (htmode[g_CurRow].type == (int)EditType.INC_ALPHA)
            {
                if (e.FormattedValue.ToString().Replace("\0", null).Length > htmode[g_CurRow].max)
                {
                    bCellValidatedError = true;
                    ShowMsg(dgvHtMode.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + htModeTipText[g_CurRow]);
                }
                return;
            }

            int iValue;

            // Only integers pass: "12" goes on to the range test, while "1.5" or "12a" fails here
            // as Input wrong.
            if (!Int32.TryParse(e.FormattedValue.ToString(), out iValue))
            {
                bCellValidatedError = true;
                ShowMsg("Input wrong");
                return;
            }

            if (iValue > htmode[g_CurRow].max || iValue < htmode[g_CurRow].min)
            {
                bCellValidatedError = true;
                ShowMsg(dgvHtMode.Rows[g_CurRow].HeaderCell.Value.ToString() + " Input wrong" + "\nInput range:" + htModeTipText[g_CurRow]);
                return;
            }
        }

        private void dgvHtMode_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Works like the splice mode editor hook, but attaches the heater key filter once.
            CellEdit = (DataGridViewTextBoxEditingControl)e.Control;
            CellEdit.SelectAll();
            CellEdit.KeyPress -= new KeyPressEventHandler(HtModeCells_KeyPress);
            CellEdit.KeyPress += new KeyPressEventHandler(HtModeCells_KeyPress);
        }

        private void HtModeCells_KeyPress(object sender, KeyPressEventArgs e)
        {
            bEditingCell = true;
            e.Handled = true;

            // Heater rows never accept minus or a decimal point. Display rows take no keys, text
            // rows take any key, and all other rows take digits, backspace (0x08) and Enter
            // (0x0d).
            if (HtMode_Table[g_CurRow].type == (int)EditType.DIS_ALPHA || HtMode_Table[g_CurRow].type == (int)EditType.DIS_HEX)
            {
                return;
            }

            //字符串类型
            if (HtMode_Table[g_CurRow].type == (int)EditType.INC_ALPHA)
            {
                e.Handled = false;
                return;
            }
            if ((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == 0x08 || e.KeyChar == 0x0d)
            {
                e.Handled = false;
            }
        }
    }
}
