/*
 * Runs the form's receive, send, flash, unlock and failure paths, and the SerialPortUtil image
 * reader, against the Python splicer script on one end of a socat pty pair. Start writes the
 * parameter image and the two records the script serves. Each test then opens the main form on
 * Splicer.Port, clicks through UI, and checks the message texts, the grid cells and what the
 * script wrote back. Options split the length reply, silence the script, spoil one pack or stream
 * a screen. Because the try sits inside using, the forms close before Dispose kills both
 * processes.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using SpliceSence;
using WELSALOR;
using Xunit;

namespace TALNEVO.Tests
{
    /// <summary>The serial jobs against the splicer stand-in on a pty (stubs/splicer).</summary>
    public class SerialTests
    {
        // The device holds splice mode 0 and heater mode 0 (the others undefined) and two records.
        static Splicer Start(string options)
        {
            // The pty pair exists but the script has not started; Run reads the files as they are
            // then, so both must be written first.
            Splicer s = new Splicer();
            // All fields start at 0, which leaves every mode but 0 undefined.
            RecParameterModule pm = UI.Zero<RecParameterModule>();
            pm.SpliceMode[0].bModeDefine = 1;
            // Text pads to 8 bytes, so "SM-Auto" keeps one trailing 0 byte, which the send test
            // expects back.
            pm.SpliceMode[0].ModeName = Text("SM-Auto", 8);
            // The grid shows this as Target Loss 0.3.
            pm.SpliceMode[0].bTargetLoss = 3;
            pm.SpliceMode[0].bKerfOff = 55;
            pm.HeaterMode[0].bModeDefine = 1;
            pm.HeaterMode[0].ModeName = Text("60mm", 8);
            pm.HeaterMode[0].bHeaterContrl = 2;
            pm.HeaterMode[0].wHeaterTemp = 190;
            File.WriteAllBytes(s.Param, UI.Bytes(pm));
            StorageRecord r = UI.Zero<StorageRecord>();
            r.bLossValue = 2;
            byte[] first = UI.Bytes(r);
            r.bLossValue = 35;
            // The records file holds the two record images in order; they differ only in
            // bLossValue, which the record grid shows as 0.02 and 0.35.
            File.WriteAllBytes(s.Records, first.Concat(UI.Bytes(r)).ToArray());
            return s.Run(options);
        }

        /// <summary>
        /// Copies the ASCII text into n zero bytes; a text longer than n makes CopyTo throw.
        /// </summary>
        static byte[] Text(string s, int n)
        {
            byte[] b = new byte[n];
            Encoding.ASCII.GetBytes(s).CopyTo(b, 0);
            return b;
        }

        // The value of the row the language file labels so, as the grid shows it.
        static DataGridViewRow Row(DataGridView g, string label)
        {
            // First throws when no trimmed row header equals label.
            return g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.HeaderCell.Value).Trim() == label);
        }

        static string Cell(DataGridView g, string label, int col)
        {
            // Trailing 0 bytes of a fixed-width name are dropped, so mode 0 reads SM-Auto and an
            // undefined mode's name reads as empty.
            return Convert.ToString(Row(g, label).Cells[col].Value).TrimEnd('\0');
        }

        static System.Collections.Generic.List<string> Click(frmMainWELSALOR main, string button)
        {
            return UI.Dialogs(() => UI.Click(UI.Get<PictureBox>(main, button)));
        }

        [Fact]
        public void RecFillsSpliceHeaterAndRecordGrids()
        {
            // The length reply comes over two reads.
            using (Splicer splicer = Start("--split-length"))
            try
            {
                frmMainWELSALOR main = UI.OpenMain(splicer.Port);
                Assert.Equal(new[] { "Receive data OK" }, Click(main, "picBoxRec"));
                DataGridView sp = UI.Get<DataGridView>(main, "dgvSpMode");
                Assert.Equal("SM-Auto", Cell(sp, "Name", 0));
                Assert.Equal("0.3", Cell(sp, "Target Loss", 0));
                Assert.Equal("5", Cell(sp, "Gap Position", 0));
                // Mode 1 is undefined on the device, so its name cell is empty.
                Assert.Equal("", Cell(sp, "Name", 1));

                UI.Click(UI.Get<PictureBox>(main, "picBoxHeaterMode"));
                DataGridView ht = UI.Get<DataGridView>(main, "dgvHtMode");
                Assert.Equal("60mm", Cell(ht, "Name", 0));
                Assert.Equal("Short", Cell(ht, "Heater Control", 0));
                Assert.Equal("190", Cell(ht, "Heater Temp", 0));

                UI.Click(UI.Get<PictureBox>(main, "picBoxRecord"));
                DataGridView rd = UI.Get<DataGridView>(main, "dgvRecord");
                Assert.Equal(2, rd.RowCount);
                // Column 2 holds each record's loss as a double: 2 becomes 0.02 and 35 becomes
                // 0.35.
                Assert.Equal(new object[] { 0.02, 0.35 }, new[] { rd[2, 0].Value, rd[2, 1].Value });
            }
            finally
            {
                UI.CloseAll();
            }
        }

        [Fact]
        public void SendWritesTheEditedModeToTheSplicerUnlessTheGridFailsItsCheck()
        {
            using (Splicer splicer = Start(""))
            try
            {
                frmMainWELSALOR main = UI.OpenMain(splicer.Port);
                Click(main, "picBoxRec");
                DataGridViewCell loss = Row(UI.Get<DataGridView>(main, "dgvSpMode"), "Target Loss").Cells[0];
                // A snapshot of the device image, used to show that a refused send leaves it
                // untouched.
                byte[] held = File.ReadAllBytes(splicer.Param);

                // A value the save cannot convert stops the send before the send command.
                loss.Value = "abc";
                Assert.Equal(new[] { "Input wrong, click to show the input range" }, Click(main, "picBoxSend"));
                Assert.Equal(held, File.ReadAllBytes(splicer.Param));

                loss.Value = "0.5";
                // 0.5 is saved as 5, the reverse of 3 showing as 0.3; the name and heater mode
                // come back unchanged, so the whole image is written.
                Assert.Equal(new[] { "Write to machine OK" }, Click(main, "picBoxSend"));
                RecParameterModule pm = UI.Struct<RecParameterModule>(File.ReadAllBytes(splicer.Param));
                Assert.Equal(5, pm.SpliceMode[0].bTargetLoss);
                Assert.Equal("SM-Auto\0", Encoding.ASCII.GetString(pm.SpliceMode[0].ModeName));
                Assert.Equal(190, pm.HeaterMode[0].wHeaterTemp);
                Assert.False(UI.Get<SerialPort>(main, "serialPort").IsOpen);
            }
            finally
            {
                UI.CloseAll();
            }
        }

        [Fact]
        public void FlashSavesToFlash()
        {
            using (Splicer splicer = Start(""))
            try
            {
                frmMainWELSALOR main = UI.OpenMain(splicer.Port);
                // The handler is called by name rather than through a control's click.
                Assert.Equal(new[] { "Parameter save to FLASH OK" },
                    UI.Dialogs(() => UI.Call(main, "picBoxFlashPar_Click", null, EventArgs.Empty)));
                Assert.False(UI.Get<SerialPort>(main, "serialPort").IsOpen);
            }
            finally
            {
                UI.CloseAll();
            }
        }

        [Fact]
        public void UnlockSendsTheUnlockCommandAfterTheHandshake()
        {
            using (Splicer splicer = Start(""))
            try
            {
                frmMainWELSALOR main = UI.OpenMain(splicer.Port);
                // Unlock shows no dialog, so the script's log is the only evidence of what was
                // sent.
                Assert.Empty(Click(main, "pictureUnlock"));
                Thread.Sleep(200);
                string log = File.ReadAllText(Path.Combine(splicer.Dir, "splicer.log"));
                // The two commands must appear on consecutive lines, in this order.
                Assert.Contains("command 10\ncommand 0F", log);
                Assert.False(UI.Get<SerialPort>(main, "serialPort").IsOpen);
            }
            finally
            {
                UI.CloseAll();
            }
        }

        [Fact]
        public void RecWithoutAnswerShowsSplicerNotRespond()
        {
            using (Splicer splicer = Start("--silent"))
            try
            {
                frmMainWELSALOR main = UI.OpenMain(splicer.Port);
                // The form starts with m_LinuxComStart set, so a failed handshake also asks to restart.
                Assert.Equal(new[] { "Splicer not respond", "Please check connect then click ok to restart splicer com" },
                    Click(main, "picBoxRec"));
                Assert.False(UI.Get<SerialPort>(main, "serialPort").IsOpen);
                Assert.True(UI.Get<PictureBox>(main, "picBoxRec").Enabled);
                Assert.False(UI.Get<bool>(main, "m_Received"));

                // A port that is not there fails to open, with its message.
                main = UI.OpenMain(splicer.Port + "-gone");
                Assert.Equal(new[] { "Port open error" }, Click(main, "picBoxRec"));
                Assert.True(UI.Get<PictureBox>(main, "picBoxRec").Enabled);
            }
            finally
            {
                UI.CloseAll();
            }
        }

        [Fact]
        public void WrongCheckByteInParameterOrHeaderPackDropsTheReceive()
        {
            // Pack 100 lies in the parameter image, pack 300 in the record header.
            foreach (int pack in new[] { 100, 300 })
            {
                // Each pack gets its own script and form; using disposes them before the next pack
                // starts.
                using (Splicer splicer = Start("--bad-pack " + pack))
                try
                {
                    frmMainWELSALOR main = UI.OpenMain(splicer.Port);
                    Assert.Equal(new[] { "Receive data checksum error" }, Click(main, "picBoxRec"));
                    Assert.False(UI.Get<SerialPort>(main, "serialPort").IsOpen);
                    Assert.False(UI.Get<bool>(main, "m_Received"));
                }
                finally
                {
                    UI.CloseAll();
                }
            }
        }

        [Fact]
        public void SerialPortUtilSkipsASilentPortThenFindsTheSplicerAndDeliversItsImage()
        {
            // 480 rows of 1602 bytes: the row number, then 800 two-byte pixels.
            byte[] screen = new byte[768960];
            new Random(7).NextBytes(screen);
            for (int row = 0; row < 480; row++)
            {
                BitConverter.GetBytes((ushort)row).CopyTo(screen, row * 1602);
            }
            // A fresh value name cannot clash with other values under the key, and it is deleted
            // in finally.
            string name = "talnevo-test-" + Guid.NewGuid().ToString("N");
            RegistryKey map = Registry.LocalMachine.CreateSubKey(@"Hardware\DeviceMap\SerialComm");
            SerialPortUtil util = new SerialPortUtil();
            using (Splicer silent = Start("--silent"))
            using (Splicer splicer = new Splicer())
            try
            {
                File.WriteAllBytes(splicer.Dir + "/screen.bin", screen);
                splicer.Run(splicer.Dir + "/screen.bin");
                map.SetValue(name, silent.Port);
                // With only the silent port listed, the probe finds no splicer.
                Assert.False(util.isAvailableCom());

                map.SetValue(name, splicer.Port);
                Assert.True(util.isAvailableCom());
                byte[] image = null, last = null;
                int images = 0;
                // image keeps the first delivered packet and last the newest; images counts
                // deliveries for the waits below.
                util.OnePackDataReceived += (s, e) => { image = image ?? e.ReadData; last = e.ReadData; images++; };
                util.Run();
                Assert.True(SpinWait.SpinUntil(() => images > 0, 60000));
                Assert.Equal(screen, image);

                // A stray byte runs one packet over its length; the images after it come whole.
                int seen = images;
                using (FileStream device = new FileStream(splicer.Dir + "/splicer", FileMode.Open, FileAccess.Write))
                {
                    // Written into the script's end of the pair, the byte reaches the reader as if
                    // the splicer had sent it.
                    device.WriteByte(0x55);
                }
                // Waiting for three more deliveries lets whole images follow the spoiled one, and
                // the newest must equal screen.
                Assert.True(SpinWait.SpinUntil(() => images >= seen + 3, 60000));
                Assert.Equal(screen, last);

                // Closed, found again and run again, it delivers images again. The read loop stops
                // first, and the rest of the packet it asked for last is read off the line, so the
                // probe starts on a quiet line.
                util.KeepReading = false;
                // Gives the read loop time to see KeepReading false before the port closes.
                Thread.Sleep(100);
                util.Close();
                using (SerialPort line = new SerialPort(splicer.Port))
                {
                    line.Open();
                    do
                    {
                        // Draining repeats until 200 ms pass with no new byte, so leftovers of the
                        // last packet cannot reach the probe.
                        line.DiscardInBuffer();
                        Thread.Sleep(200);
                    }
                    while (line.BytesToRead > 0);
                }
                Assert.True(util.isAvailableCom());
                seen = images;
                util.Run();
                Assert.True(SpinWait.SpinUntil(() => images > seen, 60000));
                Assert.Equal(screen, last);
            }
            finally
            {
                // The reader is stopped and the registry value removed even when an assertion
                // fails; with false, DeleteValue does not throw if the value is already gone.
                util.KeepReading = false;
                Thread.Sleep(100);
                util.Close();
                map.DeleteValue(name, false);
                map.Close();
            }
        }
    }
}
