/*
 * Handles the main form's button, label, arrow and drag events for editing parameter tables and
 * moving them to and from a machine over a serial port. The receive, send and flash handlers each
 * disable the buttons, open the port with StartLinuxCom, write a five-byte command, and then spin
 * with Sleep and DoEvents until a shared flag (bGetLangFlag, bGetLength, bSendOK, bEndOK) or
 * packPos changes outside these loops, giving up after a fixed count. Bulk data moves in 129-byte
 * packs: 128 data bytes plus an XOR checksum byte. When receiving, a single 0xFF byte requests
 * each next pack. Received parameters are written to the F12Temp template and reloaded into the
 * m_pGrid tables, while sending serializes pmSave. The other handlers swap button faces on hover,
 * switch the visible grid through m_CurGrid and ChangeGrid, and move the current cell with the
 * arrow buttons and two drag markers, keeping marker position proportional to the cell index.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.IO.Ports;
using System.Drawing.Imaging;
using TALNEVO;

namespace WELSALOR
{
    /// <summary>
    /// WELTADOR12主窗口
    /// </summary>
    public partial class frmMainWELSALOR : System.Windows.Forms.Form
    {
        //接收基本信息按钮
        private void picBoxRec_Click(object sender, System.EventArgs e)
        {
            //更改按钮的状态
            ChangeBtnFlash((int)btnList.REC_BTN);
            // Receives in stages: the language-flag exchange, the table-length reply, then 27776
            // bytes of parameters, 30080 bytes of header and wTotalCount records of 128 bytes
            // each. Each wait polls with Sleep and DoEvents so the form keeps painting. Each
            // failure path re-enables the buttons and closes the port before returning. On success
            // the data is saved to a template file and reloaded into the grids.
            int i;
            byte checksum;
            byte[] startCmd = new byte[1];

            // The grid's floating editors are hidden so none is left over a cell while the tables
            // are rebuilt.
            cmb_SpMode.Visible = false;
            btnLanguage.Visible = false;
            DatePicker.Visible = false;

            //获取新增的语言标识
            ChangeBtnEnable(false);

            // Buttons are disabled before the port is opened so no other transfer can start while
            // this one polls. Any nonzero result from StartLinuxCom aborts.
            if (0 != StartLinuxCom()) //初始化串口
            {
                ChangeBtnEnable(true);
                CloseComPort();
                return;
            }

            bGetLangFlag = true;
            // The fifth byte of each five-byte command in this file equals the XOR of the first
            // four: 7 ^ 170 = 173, 8 ^ 170 = 162, 1 ^ 170 = 171.
            byte[] langFlagCmd = new byte[5] { 7, 0, 0, 170, 173 };
            if (serialPort.IsOpen)
            {
                serialPort.Write(langFlagCmd, 0, 5);       //向机器发送获取语言标识的命令
            }
            else   //串口被关闭
            {
                bGetLangFlag = false;
                ChangeBtnEnable(true); //使能按钮
                CloseComPort();
                return;
            }

            System.Threading.Thread.Sleep(10);
            System.Windows.Forms.Application.DoEvents();
            i = 0;
            // Nothing in this loop clears bGetLangFlag except the timeout, so the wait ends early
            // only when the flag is cleared outside this method. 4000 passes of a 5 ms sleep give
            // roughly 20 seconds.
            while (bGetLangFlag)
            {
                System.Threading.Thread.Sleep(5);
                System.Windows.Forms.Application.DoEvents();
                i++;
                if (i == 4000)
                {
                    ShowMsg("Get language config error");
                    bGetLangFlag = false;
                    ChangeBtnEnable(true); //使能按钮
                    CloseComPort();
                    return;
                }
            }
            bGetLangFlag = false;

            // lengthBytes is emptied before the length request so the reply does not follow bytes
            // left from an earlier run.
            lengthBytes.Clear();
            bGetLength = true;
            byte[] lengthCmd = new byte[5] { 8, 0, 0, 170, 162 };
            if (serialPort.IsOpen)
            {
                serialPort.Write(lengthCmd, 0, 5);       //向机器发送获取各个参数表长度的命令
            }
            else   //串口被关闭
            {
                bGetLength = false;
                ChangeBtnEnable(true); //使能按钮
                CloseComPort();
                return;
            }

            System.Threading.Thread.Sleep(10);
            System.Windows.Forms.Application.DoEvents();
            i = 0;
            while (bGetLength)
            {
                System.Threading.Thread.Sleep(5);
                System.Windows.Forms.Application.DoEvents();
                i++;
                if (i == 4000)
                {
                    ShowMsg("Get Length error");
                    bGetLength = false;
                    ChangeBtnEnable(true); //使能按钮
                    CloseComPort();
                    return;
                }
            }
            bGetLength = false;
            // 57856 is 27776 + 30080, the parameter and header sections, so the bar spans those
            // plus receiveLength. receiveLength is read only after the length wait has ended.
            progressBar.Maximum = 57856 + receiveLength;  //progressBar矩形框的最大刻度为接收总长度

            MemPos = 0;

            byte[] receiveCmd = new byte[5] { 1, 0, 0, 170, 171 };
            serialPort.Write(receiveCmd, 0, 5);       //向机器发送接收表格基本信息的命令
            System.Threading.Thread.Sleep(100);
            System.Windows.Forms.Application.DoEvents();
            packPos = 0;
            bRecFlag = true;
            // A single 0xFF byte asks the machine for the next pack. It is written once here to
            // start, and again after each pack that passes the checksum. packPos is reset both
            // before and after this first request so counting starts from zero.
            startCmd[0] = 0xFF;

            serialPort.Write(startCmd, 0, 1);
            System.Threading.Thread.Sleep(10);
            System.Windows.Forms.Application.DoEvents();
            packPos = 0;

            byte[] paramBytes = new byte[27776];
            // 217 packs of 128 bytes fill the 27776-byte parameter image. MemPos is both the write
            // offset and the progress value.
            while (MemPos < 27776)  //1.primary parameter
            {
                i = 0;
                // packPos is only ever reset in this method, so the wait relies on it reaching 129
                // elsewhere: 128 data bytes plus one checksum byte in dataPack. 1200 passes of 5
                // ms give about 6 seconds per pack.
                while (packPos != 129)
                {
                    System.Threading.Thread.Sleep(5);
                    System.Windows.Forms.Application.DoEvents();
                    i++;
                    if (i == 1200)
                    {
                        ShowMsg("Receive data pack error");
                        bRecFlag = false;
                        ChangeBtnEnable(true); //使能按钮
                        CloseComPort();
                        return;
                    }
                }

                // The checksum is the XOR of bytes 0 to 127, compared with byte 128. For a pack
                // that is all zeros except 0x12 and 0x34 in its first two bytes, it is 0x26.
                checksum = dataPack[0];
                for (int j = 1; j < 128; j++)
                {
                    checksum = (byte)(checksum ^ dataPack[j]);
                }

                if (checksum == dataPack[128])
                {
                    // packPos is cleared before the next 0xFF is written, so the reply to that
                    // request is counted from zero instead of from the old 129.
                    packPos = 0;
                    Array.Copy(dataPack, 0, paramBytes, MemPos, 128);

                    MemPos += 128;

                    // The second argument is 1 during the transfer and 0 in the final call once it
                    // ends.
                    DrawProgressBar(MemPos, 1);

                  
                    serialPort.Write(startCmd, 0, 1);
                }
                else
                {
                    ShowMsg("Receive data checksum error");
                    bRecFlag = false;
                    ChangeBtnEnable(true); //使能按钮
                    CloseComPort();
                    return;
                }
            }

            MemPos = 0;
            // An extra 0xFF is written between the parameter and header sections. packPos is not
            // reset here because it was already cleared after the last parameter pack.
            serialPort.Write(startCmd, 0, 1);
            System.Threading.Thread.Sleep(10);
            System.Windows.Forms.Application.DoEvents();
            byte[] headerBytes = new byte[30080];  //recording files
            // 235 packs fill the 30080-byte header. The progress value is offset by 27776 so the
            // bar keeps rising from where the parameter section ended.
            while (MemPos < 30080)
            {
                i = 0;
                while (packPos != 129)
                {
                    System.Threading.Thread.Sleep(5);
                    System.Windows.Forms.Application.DoEvents();
                    i++;
                    if (i == 1200)
                    {
                        ShowMsg("Receive data pack error");
                        bRecFlag = false;
                        ChangeBtnEnable(true); //使能按钮
                        CloseComPort();
                        return;
                    }
                }

                checksum = dataPack[0];
                for (int j = 1; j < 128; j++)
                {
                    checksum = (byte)(checksum ^ dataPack[j]);
                }

                if (checksum == dataPack[128])
                {
                    packPos = 0;
                    Array.Copy(dataPack, 0, headerBytes, MemPos, 128);

                    MemPos += 128;

                    DrawProgressBar(MemPos + 27776, 1);

                   
                    serialPort.Write(startCmd, 0, 1);
                }
                else
                {
                    ShowMsg("Receive data checksum error");
                    bRecFlag = false;
                    ChangeBtnEnable(true); //使能按钮
                    CloseComPort();
                    return;
                }
            }

            //对获取的参数表处理
            RecordFiles = (RecordFile)BeltarixUtils.BytesToStruct(headerBytes, typeof(RecordFile));
            // wTotalCount from the decoded header sets both the record byte count and the record
            // array size. A count of zero skips the record loop and leaves RecordMessages empty.
            byteFiles = RecordFiles.HeaderInfo.wTotalCount * 128;
            byteLength = RecordFiles.HeaderInfo.wTotalCount;

            MemPos = 0;
            System.Threading.Thread.Sleep(10);
            System.Windows.Forms.Application.DoEvents();
            byte[] recordBytes = new byte[byteFiles];
            RecordMessages = new StorageRecord[byteLength];
            // No extra 0xFF precedes this section: the one written after the last header pack
            // requests the first record. The per-pack timeout here is 1000 passes, about 5
            // seconds.
            while (MemPos < byteFiles)  //2.recording files
            {
                // pos is the record index, so the pack that starts at MemPos 256 fills
                // RecordMessages[2].
                int pos = MemPos / 128;
                i = 0;
                while (packPos != 129)
                {
                    System.Threading.Thread.Sleep(5);
                    System.Windows.Forms.Application.DoEvents();
                    i++;
                    if (i == 1000)
                    {
                        ShowMsg("Receive data pack error");
                        bRecFlag = false;
                        ChangeBtnEnable(true); //使能按钮
                        CloseComPort();
                        return;
                    }
                }

                checksum = dataPack[0];
                for (int j = 1; j < 128; j++)
                {
                    checksum = (byte)(checksum ^ dataPack[j]);
                }

                if (checksum == dataPack[128])
                {
                    packPos = 0;
                    // Only the first 128 bytes of recordBytes are ever written here, so every pack
                    // is decoded on its own from the start of that buffer and not at MemPos.
                    Array.Copy(dataPack, recordBytes, 128);

                    MemPos += 128;

                    DrawProgressBar(MemPos + 27776 + 30080, 1);


                    RecordMessages[pos] = (StorageRecord)BeltarixUtils.BytesToStruct(recordBytes, typeof(StorageRecord));
                    // The next record is requested only after the current one has been decoded and
                    // stored.
                    serialPort.Write(startCmd, 0, 1);
                }
                else
                {
                    ShowMsg("Receive data pack error");
                    bRecFlag = false;
                    ChangeBtnEnable(true); //使能按钮
                    CloseComPort();
                    return;
                }
            }

            // bRecFlag is cleared only once all three sections are in.
            bRecFlag = false;
            // The received image holds one user-info block and one encryption block. These are
            // copied into each of the 16 user slots and the 2 encryption slots of the
            // ParameterModule that SaveParFile writes.
            RecParameterModule pm = (RecParameterModule)BeltarixUtils.BytesToStruct(paramBytes, typeof(RecParameterModule));
            ParameterModule temppm = new ParameterModule();
            temppm.UserInfoParameter = new USERINFO[16];
            temppm.UserEncryptParameter = new ENCRYPT[2];
            for (int j = 0; j < 16; j++)
            {
                //得到用户信息中的密码
                temppm.UserInfoParameter[j] = pm.UserInfoParameter;
            }
            for (int j = 0; j < 2; j++)
            {
                //得到加密的参数
                temppm.UserEncryptParameter[j] = pm.UserEncryptParameter;
            }

            temppm.FactroyParameter = pm.FactroyParameter;
            temppm.SpliceOptionParameter = pm.SpliceOptionParameter;
            temppm.MachineParameter = pm.MachineParameter;

            temppm.SpliceTemp = pm.SpliceTemp;
            temppm.SpliceMode = pm.SpliceMode;
            temppm.HeaterTemp = pm.HeaterTemp;
            temppm.HeaterMode = pm.HeaterMode;

            // Received tables are written to the F12Temp template and reopened with the same
            // OpenParFile arguments the Open button uses, so they take the same path into the
            // grids as a file opened from disk.
            SaveParFile(temppm,BeltarixUtils.strPathTemplate + "F12Temp");

            // bReceiving is true only while the grids are cleared and refilled from the file.
            bReceiving = true;
            for (int p = 0; p < m_pGrid.Length; p++)
            {
                m_pGrid[p].Rows.Clear();
            }
            OpenParFile(BeltarixUtils.strPathTemplate + "F12Temp", m_curLangFile, true);
            ChangeBtnEnable(true); //使能按钮
            bReceiving = false;

            DrawProgressBar(104584, 0);
            // On success the port is closed directly, whereas failure paths go through
            // CloseComPort.
            serialPort.Close();
            ShowMsg("Receive data OK");
            tbMainBoard.Text = Encoding.Default.GetString(pm.MachineParameter.bMainBordNum);
        }
        //当鼠标离开Rec按钮
        private void picBoxRec_MouseLeave(object sender, System.EventArgs e)
        {
            // SendToBack on leave and BringToFront on enter keep the enlarged face above
            // neighbouring buttons only while the pointer is over it. The other hover handlers
            // below follow the same pattern.
            this.picBoxRec.SendToBack();
            ChangeBtnFace((int)btnList.REC_BTN, (int)btnState.STATE_SMALL);
        }

        //当鼠标进入Rec按钮
        private void picBoxRec_MouseEnter(object sender, System.EventArgs e)
        {
            this.picBoxRec.BringToFront();
            ChangeBtnFace((int)btnList.REC_BTN, (int)btnState.STATE_BIG);
        }

        //保存到机器的按钮
        private void picBoxSend_Click(object sender, System.EventArgs e)
        {
            ChangeBtnFlash((int)btnList.SEND_BTN);

            //改变输入焦点
            ChangeFocus();

            //在保存时，如果表格中有无效数据，则不执行保存操作
            if (bCellValidatedError == true)
            {
                // Nothing has been disabled or opened yet, so returning here leaves the form as it
                // was.
                return;
            }
            // Sends pmSave to the machine. After the language-flag exchange it writes the tables
            // to F12Temp and sends the save command. It then streams 217 checksummed packs,
            // waiting for an acknowledgement after each, and finally waits for the machine to
            // finish writing.
            int i, j;
            byte[] sendPack = new byte[129];
            // The bar covers only the 27776-byte parameter image, because no header or records are
            // sent.
            progressBar.Maximum = 27776;
            ChangeBtnEnable(false);

            //获取新增的语言标识
            j = StartLinuxCom(); //初始化串口
            if (j != 0)
            {
                ChangeBtnEnable(true);
                CloseComPort();
                return;
            }
            // This is the same language-flag exchange as in the receive handler, with the same
            // limit of about 20 seconds.
            bGetLangFlag = true;
            byte[] langFlagCmd = new byte[5] { 7, 0, 0, 170, 173 };
            if (serialPort.IsOpen)
            {
                serialPort.Write(langFlagCmd, 0, 5);       //向机器发送获取语言标识的命令
            }
            else   //串口被关闭
            {
                bGetLangFlag = false;
                ChangeBtnEnable(true); //使能按钮
                CloseComPort();
                return;
            }

            System.Threading.Thread.Sleep(10);
            System.Windows.Forms.Application.DoEvents();
            i = 0;
            while (bGetLangFlag)
            {
                System.Threading.Thread.Sleep(5);
                System.Windows.Forms.Application.DoEvents();
                i++;
                if (i == 4000)
                {
                    ShowMsg("Get language config error");
                    bGetLangFlag = false;
                    ChangeBtnEnable(true); //使能按钮
                    CloseComPort();
                    return;
                }
            }
            bGetLangFlag = false;
           
            // A result of 0 continues. Any other value j selects grid j - 1 to show before
            // aborting, so j = 3 switches to grid index 2 and the already opened port is closed.
            j = SaveParFile(BeltarixUtils.strPathTemplate + "F12Temp");
            if (j != 0)
            {
                m_OldGrid = m_CurGrid;
                m_CurGrid = j - 1;
                ChangeGrid(m_CurGrid, m_OldGrid);
                ChangeBtnEnable(true); //使能按钮
                CloseComPort();
                return;
            }

            //发送命令
            MemPos = 0;
            byte[] saveCmd = new byte[5] { 2, 0, 0, 170, 168 };
            if (serialPort.IsOpen)
            {

                serialPort.Write(saveCmd, 0, 5);       //向机器发送保存参数表的命令
            }
            else   //串口被关闭
            {
                ChangeBtnEnable(true); //使能按钮
                CloseComPort();
                return;
            }
            System.Threading.Thread.Sleep(50);
            System.Windows.Forms.Application.DoEvents();
            // bEndOK is cleared before any pack goes out, so the final wait only sees a completion
            // that arrives after this transfer.
            bEndOK = false;
            bSaveToMFlag = true;

            // Only index 0 of pmSave's user-info and encryption arrays is sent, since the
            // transmitted image has room for one block of each.
            RecParameterModule m_RPM = new RecParameterModule();

            m_RPM.UserInfoParameter = pmSave.UserInfoParameter[0];
            m_RPM.UserEncryptParameter = pmSave.UserEncryptParameter[0];
            m_RPM.SpliceOptionParameter = pmSave.SpliceOptionParameter;
            m_RPM.MachineParameter = pmSave.MachineParameter;
            // These two lines only write maintenance clock values to the console; the transfer
            // does not use them.
            System.Console.WriteLine("WELSALOR = " + m_RPM.MachineParameter.lMaintLastClock);
            System.Console.WriteLine("WELSALOR BeltarixUtils.lastTime = " + BeltarixUtils.lastTime);
            m_RPM.FactroyParameter = pmSave.FactroyParameter;
            m_RPM.SpliceTemp = pmSave.SpliceTemp;
            m_RPM.SpliceMode = pmSave.SpliceMode;
            m_RPM.HeaterTemp = pmSave.HeaterTemp;
            m_RPM.HeaterMode = pmSave.HeaterMode;

            byte[] StructBytes = new byte[27776];
           

            // StructToBytes replaces the preallocated array. The loop below needs the result to
            // hold at least 27776 bytes, or Array.Copy throws.
            StructBytes = BeltarixUtils.StructToBytes(m_RPM);

            while (MemPos < 27776)  //1.primary parameter
            {
                // bSendOK is cleared before each pack, so the wait below ends only when this pack
                // is acknowledged, or after 1200 passes (about 6 seconds).
                bSendOK = false;
                Array.Copy(StructBytes, MemPos, sendPack, 0, 128);
                // The checksum byte is the XOR of the 128 data bytes, the same rule the receive
                // handler checks.
                sendPack[128] = sendPack[0];
                for (i = 1; i < 128; i++)
                {
                    sendPack[128] = (byte)(sendPack[128] ^ sendPack[i]);
                }
                serialPort.Write(sendPack, 0, 129);
                i = 0;
                while (!bSendOK)
                {
                    System.Threading.Thread.Sleep(5);
                    System.Windows.Forms.Application.DoEvents();
                    i++;
                    if (i == 1200)
                    {
                        ShowMsg("Data transfer error");
                        bSaveToMFlag = false;
                        ChangeBtnEnable(true); //使能按钮
                        CloseComPort();
                        return;
                    }
                }
                // MemPos advances only after the acknowledgement, so the bar shows confirmed
                // bytes.
                MemPos += 128;
                DrawProgressBar(MemPos, 1);
            }

            //传输结束：
            i = 0; //到达1分钟
            // 12000 passes of 5 ms give the one-minute limit for the machine to report that the
            // write is complete.
            while (!bEndOK)
            {
                System.Threading.Thread.Sleep(5);
                System.Windows.Forms.Application.DoEvents();
                i++;
                if (i == 12000)
                {
                    ShowMsg("Data write to rom error");
                    bSaveToMFlag = false;
                    ChangeBtnEnable(true); //使能按钮
                    CloseComPort();
                    return;
                }
            }

            bSaveToMFlag = false;
            ChangeBtnEnable(true); //使能按钮
            DrawProgressBar(27776, 0);
            this.serialPort.Close();
            ShowMsg("Write to machine OK");           
        }

        //当鼠标离开保存按钮
        private void picBoxSend_MouseLeave(object sender, System.EventArgs e)
        {
            picBoxSend.SendToBack();
            ChangeBtnFace((int)btnList.SEND_BTN, (int)btnState.STATE_SMALL);
        }

        //当鼠标进入保存按钮
        private void picBoxSend_MouseEnter(object sender, System.EventArgs e)
        {
            picBoxSend.BringToFront();
            ChangeBtnFace((int)btnList.SEND_BTN, (int)btnState.STATE_BIG);
        }

        //打开的按钮
        private void picBoxOpen_Click(object sender, System.EventArgs e)
        {
            ChangeBtnFlash((int)btnList.OPEN_BTN);

            // The grids are cleared only after the user picks a file, so cancelling leaves the
            // tables untouched.
            openFileDialog.Title = "Open";
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // bOpening is true only while the grids are cleared and refilled.
                bOpening = true;
                for (int i = 0; i < m_pGrid.Length; i++)
                {
                    m_pGrid[i].Rows.Clear();
                }
                OpenParFile(openFileDialog.FileName, m_curLangFile, true);
                // The board number is read from Gpm after OpenParFile, whereas the receive handler
                // reads it from the received image.
                tbMainBoard.Text = Encoding.Default.GetString(Gpm.MachineParameter.bMainBordNum);
                bOpening = false;
            }
        }

        //当鼠标离开打开按钮
        private void picBoxOpen_MouseLeave(object sender, System.EventArgs e)
        {
            picBoxOpen.SendToBack();
            ChangeBtnFace((int)btnList.OPEN_BTN, (int)btnState.STATE_SMALL);
        }

        //当鼠标进入打开按钮
        private void picBoxOpen_MouseEnter(object sender, System.EventArgs e)
        {
            picBoxOpen.BringToFront();
            ChangeBtnFace((int)btnList.OPEN_BTN, (int)btnState.STATE_BIG);
        }

        //写入Flash内存的按钮
        private void picBoxFlashPar_Click(object sender, System.EventArgs e)
        {
            ChangeBtnFlash((int)btnList.FLASHPAR_BTN);
            // Asks the machine to commit its parameters to flash. It sends command 3, waits for
            // bEndOK, then sends a closing five-byte command and closes the port.
            int i;
            byte[] cmdBytes = new byte[5];
            ChangeBtnEnable(false);

            i = StartLinuxCom();
            if (i != 0)
            {
                ChangeBtnEnable(true);
                CloseComPort();
                return;
            }

            // bEndOK is cleared before the command so only a completion after it ends the wait.
            bEndOK = false;
            bSaveToMFlag = true;
            cmdBytes[0] = 3;
            cmdBytes[1] = 0;
            cmdBytes[2] = 0;
            cmdBytes[3] = 170;
            cmdBytes[4] = 169;

            if (serialPort.IsOpen)
            {

                serialPort.Write(cmdBytes, 0, 5);       //向机器发送保存参数到flash的命令
            }
            else   //串口被关闭
            {
                bSaveToMFlag = false;
                ChangeBtnEnable(true); //使能按钮
                CloseComPort();
                return;
            }
            System.Threading.Thread.Sleep(10);
            System.Windows.Forms.Application.DoEvents();
            // 6000 passes of a 5 ms sleep allow about 30 seconds.
            i = 0; //到达1分钟
            while (!bEndOK)
            {
                System.Threading.Thread.Sleep(5);
                System.Windows.Forms.Application.DoEvents();
                i++;
                if (i == 6000)
                {
                    ShowMsg("Parameter save to FLASH error");
                    ChangeBtnEnable(true); //使能按钮
                    bSaveToMFlag = false;
                    CloseComPort();
                    return;
                }
            }
            // The flags are reset and the buttons re-enabled before the closing command is
            // written.
            bSaveToMFlag = false;
            ChangeBtnEnable(true); //使能按钮
            // 0x55 ^ 0xaa = 0xff, so this command keeps the fifth-byte XOR rule of the others. No
            // reply to it is awaited before the port is closed.
            cmdBytes[0] = 0x55;
            cmdBytes[1] = 0;
            cmdBytes[2] = 0;
            cmdBytes[3] = 0xaa;
            cmdBytes[4] = 0xff;
            serialPort.Write(cmdBytes, 0, 5);       //向flash的命令
            CloseComPort();

            ShowMsg("Parameter save to FLASH OK");
        }

        //当鼠标离开保存参数到Flash按钮
        private void picBoxFlashPar_MouseLeave(object sender, System.EventArgs e)
        {
            picBoxFlashPar.SendToBack();
            ChangeBtnFace((int)btnList.FLASHPAR_BTN, (int)btnState.STATE_SMALL);
        }

        //当鼠标进入保存参数到Flash按钮
        private void picBoxFlashPar_MouseEnter(object sender, System.EventArgs e)
        {
            picBoxFlashPar.BringToFront();
            ChangeBtnFace((int)btnList.FLASHPAR_BTN, (int)btnState.STATE_BIG);
        }

        //Unlock button: sends the unlock command
        private void pictureUnlock_Click(object sender, System.EventArgs e)
        {
            ChangeBtnFlash((int)btnList.UNLOCK_BTN);
            ChangeBtnEnable(false);

            // Unless UnlockMachine throws, the buttons are re-enabled and the port closed whatever
            // it does.
            if (StartLinuxCom() != 0)
            {
                ChangeBtnEnable(true);
                CloseComPort();
                return;
            }

            UnlockMachine();
            ChangeBtnEnable(true);
            CloseComPort();
        }

        //初始化参数的按钮
        private void picBoxInit_Click(object sender, System.EventArgs e)
        {
            ChangeBtnFlash((int)btnList.INIT_BTN);

            frmShowMessage frm = new frmShowMessage("Are you sure to initial all parameters?", 2); //初始值咨询窗口

            // Only an OK result resets the tables, from the F12Default template into parTabGrids
            // and pmSave.
            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Param_OnInitParam(parTabGrids, pmSave,BeltarixUtils.strPathTemplate+"F12Default", m_curLangFile);  //初始化参数表为出厂参数
            }

        }

        //当鼠标离开初始化参数按钮
        private void picBoxInit_MouseLeave(object sender, System.EventArgs e)
        {
            picBoxInit.SendToBack();
            ChangeBtnFace((int)btnList.INIT_BTN, (int)btnState.STATE_SMALL);
        }

        //当鼠标进入初始化参数按钮
        private void picBoxInit_MouseEnter(object sender, System.EventArgs e)
        {
            picBoxInit.BringToFront();
            ChangeBtnFace((int)btnList.INIT_BTN, (int)btnState.STATE_BIG);
        }

        //新增的按钮
        private void picBoxNew_Click(object sender, System.EventArgs e)
        {
            ChangeBtnFlash((int)btnList.NEW_BTN);

            // AddGrid receives the four mode and temperature grids, pmSave and the current grid
            // index. This handler adds no checks of its own.
            AddGrid(dgvSpMode, dgvHtMode, dgvSpTemp, dgvHtTemp, pmSave, m_CurGrid);
        }

        //当鼠标离开新增按钮
        private void picBoxNew_MouseLeave(object sender, System.EventArgs e)
        {
            picBoxNew.SendToBack();
            ChangeBtnFace((int)btnList.NEW_BTN, (int)btnState.STATE_SMALL);
        }

        //当鼠标进入新增按钮
        private void picBoxNew_MouseEnter(object sender, System.EventArgs e)
        {
            picBoxNew.BringToFront();
            ChangeBtnFace((int)btnList.NEW_BTN, (int)btnState.STATE_BIG);
        }

        //修改密码按钮
        private void picBoxChPwd_Click(object sender, System.EventArgs e)
        {
            ChangeBtnFlash((int)btnList.CHGPWD_BTN);

            // The dialog is modal, so the main form waits until it closes.
            frmChangePwd frm = new frmChangePwd();
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();
        }

        //当鼠标离开修改密码按钮
        private void picBoxChPwd_MouseLeave(object sender, System.EventArgs e)
        {
            picBoxChPwd.SendToBack();
            ChangeBtnFace((int)btnList.CHGPWD_BTN, (int)btnState.STATE_SMALL);
        }

        //当鼠标进入修改密码按钮
        private void picBoxChPwd_MouseEnter(object sender, System.EventArgs e)
        {
            picBoxChPwd.BringToFront();
            ChangeBtnFace((int)btnList.CHGPWD_BTN, (int)btnState.STATE_BIG);
        }

        //删除按钮
        private void picBoxDel_Click(object sender, System.EventArgs e)
        {
            ChangeBtnFlash((int)btnList.DEL_BTN);

            // DelGrid receives the same grids, pmSave and index as AddGrid.
            DelGrid(dgvSpMode, dgvHtMode, dgvSpTemp, dgvHtTemp, pmSave, m_CurGrid);
        }

        //当鼠标离开删除按钮
        private void picBoxDel_MouseLeave(object sender, System.EventArgs e)
        {
            picBoxDel.SendToBack();
            ChangeBtnFace((int)btnList.DEL_BTN, (int)btnState.STATE_SMALL);
        }

        //当鼠标进入删除按钮
        private void picBoxDel_MouseEnter(object sender, System.EventArgs e)
        {
            picBoxDel.BringToFront();
            ChangeBtnFace((int)btnList.DEL_BTN, (int)btnState.STATE_BIG);
        }

        //退出按钮
        private void picBoxExit_Click(object sender, System.EventArgs e)
        {
            // Close runs first, then parentForm is shown. Any exception from either is swallowed,
            // so a failure here shows no message.
            try
            {
                ChangeBtnFlash((int)btnList.EXIT_BTN);
                this.Close();
                //基础界面得到显示。
                parentForm.Show();
            }
            catch (Exception)
            {
            }

           
        }

        //当鼠标离开退出按钮
        private void picBoxExit_MouseLeave(object sender, System.EventArgs e)
        {
            picBoxExit.SendToBack();
            ChangeBtnFace((int)btnList.EXIT_BTN, (int)btnState.STATE_SMALL);
        }

        //当鼠标进入退出按钮
        private void picBoxExit_MouseEnter(object sender, System.EventArgs e)
        {

            // BringToFront runs outside the try. Any exception from ChangeBtnFace is reported as
            // missing images, and the application then exits.
            picBoxExit.BringToFront();
            try
            {
                ChangeBtnFace((int)btnList.EXIT_BTN, (int)btnState.STATE_BIG);

            }
            catch (Exception)
            {
                MessageBox.Show("Missing images!", "error"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    System.Windows.Forms.Application.Exit();
                }
                catch (Exception)
                {
                }
            }
        }

        private void picBoxSetDate_MouseEnter(object sender, EventArgs e)
        {
            // The date button changes face only while enabled, so a disabled button keeps its
            // current look.
            if (this.picBoxSetDate.Enabled)
            {
                this.picBoxSetDate.BringToFront();
                ChangeBtnFace((int)btnList.SETDATE_BIN, (int)btnState.STATE_BIG);
            }
           
        }

        private void picBoxSetDate_MouseLeave(object sender, EventArgs e)
        {
            if (this.picBoxSetDate.Enabled)
            {
                this.picBoxSetDate.SendToBack();
                ChangeBtnFace((int)btnList.SETDATE_BIN, (int)btnState.STATE_SMALL);
            }
        }

        //串口按钮
        private void picBoxCom_Click(object sender, System.EventArgs e)
        {
            // Clicking the port button only flashes it; no port is chosen here.
            ChangeBtnFlash((int)btnList.COMNO_BTN);
        }

        //当鼠标离开串口按钮
        private void picBoxCom_MouseLeave(object sender, System.EventArgs e)
        {

            // picBoxCom is reshaped with BitmapRegion.CreateControlRegion, from Btn2.bmp on leave
            // and from Btn2b.bmp on enter.
            BitmapRegion.CreateControlRegion(picBoxCom, strTobmp(strPath + "Btn2.bmp"));

        }

        //当鼠标进入串口按钮
        private void picBoxCom_MouseEnter(object sender, System.EventArgs e)
        {

            try
            {
                BitmapRegion.CreateControlRegion(picBoxCom, strTobmp(strPath + "Btn2b.bmp"));
            }
            catch (Exception)
            {
                MessageBox.Show("Missing images!", "error"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    System.Windows.Forms.Application.Exit();
                }
                catch (Exception)
                {
                }
            }

        }

        //串口标签
        private void labCOM_Click(object sender, System.EventArgs e)
        {
            // The label repeats the port button's handlers and reshapes picBoxCom itself, so
            // hovering over either one gives the same face.
            ChangeBtnFlash((int)btnList.COMNO_BTN);
        }

        //当鼠标离开串口标签
        private void labCOM_MouseLeave(object sender, System.EventArgs e)
        {
            BitmapRegion.CreateControlRegion(picBoxCom, strTobmp(strPath + "Btn2.bmp"));

        }

        //当鼠标进入串口标签
        private void labCOM_MouseEnter(object sender, System.EventArgs e)
        {
            try
            {
                BitmapRegion.CreateControlRegion(picBoxCom, strTobmp(strPath + "Btn2b.bmp"));

            }
            catch (Exception)
            {
                MessageBox.Show("Missing images!", "error"
                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                try
                {
                    System.Windows.Forms.Application.Exit();
                }
                catch (Exception)
                {
                }
            }
        }

        //用户信息标签
        private void labUserInfo_Click(object sender, System.EventArgs e)
        {

            //改变输入焦点
            ChangeFocus();

            //在切换到其他表格时，如果表格中有无效数据，则不执行切换操作
            if (bCellValidatedError == true)
            {
                return;
            }
            // m_OldGrid keeps the previous index so ChangeGrid gets both the grid being left and
            // the one being shown. The switch is skipped while a cell holds invalid data. The
            // other label handlers repeat this with their own MenuIndex value.
            m_OldGrid = m_CurGrid;
            m_CurGrid = (int)MenuIndex.MENU_USERINFO;
            ChangeGrid(m_CurGrid, m_OldGrid);
        }

        //加密标签
        private void labEncrypt_Click(object sender, System.EventArgs e)
        {

            //改变输入焦点
            ChangeFocus();

            //在切换到其他表格时，如果表格中有无效数据，则不执行切换操作
            if (bCellValidatedError == true)
            {
                return;
            }
            m_OldGrid = m_CurGrid;
            m_CurGrid = (int)MenuIndex.MENU_ENCRYPT;
            ChangeGrid(m_CurGrid, m_OldGrid);
        }

        //工厂系统参数标签
        private void labFactSystem_Click(object sender, System.EventArgs e)
        {

            //改变输入焦点
            ChangeFocus();

            //在切换到其他表格时，如果表格中有无效数据，则不执行切换操作
            if (bCellValidatedError == true)
            {
                return;
            }
            m_OldGrid = m_CurGrid;
            m_CurGrid = (int)MenuIndex.MENU_FACTSYSTEM;
            ChangeGrid(m_CurGrid, m_OldGrid);
        }

        //工厂拉力参数标签
        private void labFactMotor_Click(object sender, System.EventArgs e)
        {

            //改变输入焦点
            ChangeFocus();

            //在切换到其他表格时，如果表格中有无效数据，则不执行切换操作
            if (bCellValidatedError == true)
            {
                return;
            }
            m_OldGrid = m_CurGrid;
            m_CurGrid = (int)MenuIndex.MENU_FACTMOTOR;
            ChangeGrid(m_CurGrid, m_OldGrid);
        }

        //工厂拉力显示参数标签
        private void labFactMotorDis_Click(object sender, System.EventArgs e)
        {

            //改变输入焦点
            ChangeFocus();

            //在切换到其他表格时，如果表格中有无效数据，则不执行切换操作
            if (bCellValidatedError == true)
            {
                return;
            }
            m_OldGrid = m_CurGrid;
            m_CurGrid = (int)MenuIndex.MENU_FACTMOTORDIS;
            ChangeGrid(m_CurGrid, m_OldGrid);
        }

        //工厂摄像头参数标签
        private void labFactCamera_Click(object sender, System.EventArgs e)
        {

            //改变输入焦点
            ChangeFocus();

            //在切换到其他表格时，如果表格中有无效数据，则不执行切换操作
            if (bCellValidatedError == true)
            {
                return;
            }
            m_OldGrid = m_CurGrid;
            m_CurGrid = (int)MenuIndex.MENU_FACTCAMERA;
            ChangeGrid(m_CurGrid, m_OldGrid);
        }

        //焊接选项标签
        private void labSpOption_Click(object sender, System.EventArgs e)
        {

            //改变输入焦点
            ChangeFocus();

            //在切换到其他表格时，如果表格中有无效数据，则不执行切换操作
            if (bCellValidatedError == true)
            {                
                return;
            }
            m_OldGrid = m_CurGrid;
            m_CurGrid = (int)MenuIndex.MENU_SPOPTION;
            ChangeGrid(m_CurGrid, m_OldGrid);
        }

        //机器记录标签
        private void labMachine_Click(object sender, System.EventArgs e)
        {

            //改变输入焦点
            ChangeFocus();

            //在切换到其他表格时，如果表格中有无效数据，则不执行切换操作
            if (bCellValidatedError == true)
            {
                return;
            }
            m_OldGrid = m_CurGrid;
            m_CurGrid = (int)MenuIndex.MENU_MACHINE;
            ChangeGrid(m_CurGrid, m_OldGrid);
        }

        private void DatePicker_ValueChanged(object sender, EventArgs e)
        {
            // Month and day are not zero-padded, so single-digit parts give one digit each. The
            // text goes into the cell at g_CurRow and g_CurCol of the current grid.
            string Year = DatePicker.Value.Year.ToString();
            string Month = DatePicker.Value.Month.ToString();
            string Day = DatePicker.Value.Day.ToString();

            m_pGrid[m_CurGrid].Rows[g_CurRow].Cells[g_CurCol].Value = Year + "-" + Month + "-" + Day;
        }

        //上箭头
        private void picBoxUp_Click(object sender, System.EventArgs e)
        {
            // Arrow moves need received data and no pending invalid cell. Moving up stops at row
            // 0.
            if (!m_Received || bCellValidatedError == true)
            {
                return;
            }
            int i = m_pGrid[m_CurGrid].CurrentCell.RowIndex;
            int j = m_pGrid[m_CurGrid].CurrentCell.ColumnIndex;

            if (i > 0)
            {
                m_pGrid[m_CurGrid].CurrentCell = m_pGrid[m_CurGrid][j, i - 1];
            }
            else
            {
                m_pGrid[m_CurGrid].CurrentCell = m_pGrid[m_CurGrid][j, 0];
            }

            cmb_SpMode.Visible = false;
            btnLanguage.Visible = false;

            // RowCount > 1 guards the division. The marker top is proportional to the row, so with
            // 11 rows, row 5 puts it at half of MAX_HEIGHT_F plus the 2-pixel margin.
            if (m_pGrid[m_CurGrid].RowCount > 1)
            {
                int newTop = (int)(m_pGrid[m_CurGrid].CurrentCell.RowIndex * MAX_HEIGHT_F / (m_pGrid[m_CurGrid].RowCount - 1));
                picBoxVPoint.Top = newTop + 2;
            }
            // Focus returns to the grid so keyboard navigation continues from the new cell.
            m_pGrid[m_CurGrid].Focus();
        }

        //下箭头
        private void picBoxDown_Click(object sender, System.EventArgs e)
        {
            if (!m_Received || bCellValidatedError == true)
            {
                return;
            }
            int i = m_pGrid[m_CurGrid].CurrentCell.RowIndex;
            int j = m_pGrid[m_CurGrid].CurrentCell.ColumnIndex;

            // Moving down stops at the last row.
            if (i < m_pGrid[m_CurGrid].RowCount - 1)
            {
                m_pGrid[m_CurGrid].CurrentCell = m_pGrid[m_CurGrid][j, i + 1];
            }
            else
            {
                m_pGrid[m_CurGrid].CurrentCell = m_pGrid[m_CurGrid][j, m_pGrid[m_CurGrid].RowCount - 1];
            }

            cmb_SpMode.Visible = false;
            btnLanguage.Visible = false;
            if (m_pGrid[m_CurGrid].RowCount > 1)
            {
                int newTop = (int)(m_pGrid[m_CurGrid].CurrentCell.RowIndex * MAX_HEIGHT_F / (m_pGrid[m_CurGrid].RowCount - 1));
                // The marker is held at MAX_HEIGHT, the same bottom limit the drag handler uses.
                if (newTop + 2 < MAX_HEIGHT)
                {
                    picBoxVPoint.Top = newTop + 2;
                }
                else
                {
                    picBoxVPoint.Top = MAX_HEIGHT;
                }
            }
            m_pGrid[m_CurGrid].Focus();
        }

        //左箭头
        private void picBoxLeft_Click(object sender, System.EventArgs e)
        {
            if (!m_Received || bCellValidatedError == true)
            {
                return;
            }
            int i = m_pGrid[m_CurGrid].CurrentCell.RowIndex;
            int j = m_pGrid[m_CurGrid].CurrentCell.ColumnIndex;

            // Moving left stops at column 0.
            if (j > 0)
            {
                m_pGrid[m_CurGrid].CurrentCell = m_pGrid[m_CurGrid][j - 1, i];
            }
            else
            {
                m_pGrid[m_CurGrid].CurrentCell = m_pGrid[m_CurGrid][0, i];
            }

            cmb_SpMode.Visible = false;
            btnLanguage.Visible = false;

            if (m_pGrid[m_CurGrid].ColumnCount > 1)
            {
                // The horizontal marker follows the same proportional rule as the vertical one,
                // using MAX_WIDTH_F and ColumnCount - 1.
                int newLeft = (int)(m_pGrid[m_CurGrid].CurrentCell.ColumnIndex * MAX_WIDTH_F / (m_pGrid[m_CurGrid].ColumnCount - 1));
                picBoxHPoint.Left = newLeft + 2;
            }
            m_pGrid[m_CurGrid].Focus();
        }

        //右箭头
        private void picBoxRight_Click(object sender, System.EventArgs e)
        {
            if (!m_Received || bCellValidatedError == true)
            {
                return;
            }
            int i = m_pGrid[m_CurGrid].CurrentCell.RowIndex;
            int j = m_pGrid[m_CurGrid].CurrentCell.ColumnIndex;

            if (j < m_pGrid[m_CurGrid].ColumnCount - 1)
            {
                m_pGrid[m_CurGrid].CurrentCell = m_pGrid[m_CurGrid][j + 1, i];
            }
            else
            {
                m_pGrid[m_CurGrid].CurrentCell = m_pGrid[m_CurGrid][m_pGrid[m_CurGrid].ColumnCount - 1, i];
            }

            cmb_SpMode.Visible = false;
            btnLanguage.Visible = false;

            if (m_pGrid[m_CurGrid].ColumnCount > 1)
            {
                int newLeft = (int)(m_pGrid[m_CurGrid].CurrentCell.ColumnIndex * MAX_WIDTH_F / (m_pGrid[m_CurGrid].ColumnCount - 1));
                // The marker is held at MAX_WIDTH, the same right-hand limit the drag handler
                // uses.
                if (newLeft + 2 < MAX_WIDTH)
                {
                    picBoxHPoint.Left = newLeft + 2;
                }
                else
                {
                    picBoxHPoint.Left = MAX_WIDTH;
                }
            }
            m_pGrid[m_CurGrid].Focus();
        }

        //垂直方向游标
        private void picBoxVPoint_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_VerDrag = true;
                // m_VerDragYPos is the press point inside the marker. Because the marker moves
                // with the pointer, later e.Y values minus this point give the movement since the
                // last event.
                m_VerDragYPos = e.Y;
            }
        }

        private void picBoxVPoint_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_VerDrag = false;  //不允许拖动
        }

        private void picBoxVPoint_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_VerDrag && m_Received && !bCellValidatedError)
            {
                int deltaY = e.Y - m_VerDragYPos;
                // Top is kept between 2 and MAX_HEIGHT; the third branch is the in-range case.
                if (picBoxVPoint.Top + deltaY < 2)
                {
                    picBoxVPoint.Top = 2;
                }
                else if (picBoxVPoint.Top + deltaY > MAX_HEIGHT)
                {
                    picBoxVPoint.Top = MAX_HEIGHT;
                }
                else if (picBoxVPoint.Top + deltaY >= 2 && picBoxVPoint.Top + deltaY <= MAX_HEIGHT)
                {
                    picBoxVPoint.Top += deltaY;
                }

                // The row is RowCount - 1 scaled by Top over MAX_HEIGHT_F, truncated by the int
                // cast. The column index is kept.
                int newRow = (int)((m_pGrid[m_CurGrid].RowCount - 1) * (picBoxVPoint.Top / MAX_HEIGHT_F));

                m_pGrid[m_CurGrid].CurrentCell = m_pGrid[m_CurGrid][m_pGrid[m_CurGrid].CurrentCell.ColumnIndex, newRow];
            }
        }

        //水平方向游标
        private void picBoxHPoint_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_HorDrag = true;
                // m_HorDragXPos works like m_VerDragYPos, but along the horizontal marker.
                m_HorDragXPos = e.X;
            }
        }

        private void picBoxHPoint_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            m_HorDrag = false;
        }

        private void picBoxHPoint_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (m_HorDrag && m_Received && !bCellValidatedError)
            {
                int deltaX = e.X - m_HorDragXPos;
                if (picBoxHPoint.Left + deltaX < 2)
                {
                    picBoxHPoint.Left = 2;
                }
                else if (picBoxHPoint.Left + deltaX > MAX_WIDTH)
                {
                    picBoxHPoint.Left = MAX_WIDTH;
                }
                else if (picBoxHPoint.Left + deltaX >= 2 && picBoxHPoint.Left + deltaX <= MAX_WIDTH)
                {
                    picBoxHPoint.Left += deltaX;
                }

                // The column is ColumnCount - 1 scaled by Left over MAX_WIDTH_F, truncated by the
                // int cast. The row index is kept.
                int newCol = (int)((m_pGrid[m_CurGrid].ColumnCount - 1) * (picBoxHPoint.Left / MAX_WIDTH_F));

                m_pGrid[m_CurGrid].CurrentCell = m_pGrid[m_CurGrid][newCol, m_pGrid[m_CurGrid].CurrentCell.RowIndex];
            }
        }

        private void btnLanguages_Click(object sender, EventArgs e)
        {
            // The dialog gets the current row index less 15 and the text already in column 0 of
            // that dgvMachine row.
            frmLanguages frm = new frmLanguages(g_CurRow - 15, dgvMachine.Rows[g_CurRow].Cells[0].Value.ToString());

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // The chosen value is stored as lowercase hexadecimal text, so 255 becomes ff, in
                // both the button caption and the cell.
                string strNo = Convert.ToString(frm.uValue, 16);
                btnLanguage.Text = strNo;

                dgvMachine.Rows[g_CurRow].Cells[0].Value = strNo;
            }
        }

        private void btnLanguagesForSaler0_Click(object sender, EventArgs e)
        {
            frmLanguages frm = new frmLanguages(0, sLangurageFlag0);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                string strNo = Convert.ToString(frm.uValue, 16);
                // The hex text is parsed back into lLangFlag0, so ff stores 255, while
                // sLangurageFlag0 keeps the text to seed the dialog next time.
                pmSave.MachineParameter.lLangFlag0 = Convert.ToUInt32(strNo, 16);
                sLangurageFlag0 = strNo;
            }
        }
	}
}
