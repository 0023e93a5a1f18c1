/*
 * Checks opening, saving, exporting and grid switching on the main form. ParFile builds a
 * parameter image by filling a zeroed ParameterModule and writing its bytes to a temp file. Open
 * loads that image by calling the form's own OpenParFile, as picBoxOpen does after its dialog.
 * Choose answers Mono's modal file dialog by typing a path and pressing its button, so the click
 * handlers run as they do for a user. Every test deletes its temp files in finally, after
 * UI.CloseAll.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using WELSALOR;
using Xunit;

namespace TALNEVO.Tests
{
    public class FileTests
    {
        [Fact]
        public void OpenShowsTheFileModesAndAFileThatIsNoImageLeavesTheGridsDisabled()
        {
            frmMainWELSALOR main = UI.OpenMain();
            string good = ParFile(main), bad = good + ".bad.par";
            try
            {
                // Any text that is not a parameter image serves as the bad file.
                File.WriteAllText(bad, "not a parameter image");
                PictureBox open = UI.Get<PictureBox>(main, "picBoxOpen");
                DataGridView sp = UI.Get<DataGridView>(main, "dgvSpMode");
                Choose(main, "openFileDialog", good, () => UI.Click(open));
                // ModeName is a fixed-size byte buffer, so the shown name carries trailing NULs
                // that are trimmed here.
                Assert.Equal("SM-A", sp[0, 1].Value.ToString().TrimEnd('\0'));
                // Row 6 shows bLeftFocus as the byte 12 set by ParFile.
                Assert.Equal((byte)12, sp[0, 6].Value);
                // bKerfOff 45 shows as -5, 50 lower. SwitchingGridsCarriesAnEditThroughF12Temp
                // bears this out the other way: 7 typed is stored as 57.
                Assert.Equal(-5, sp[0, 17].Value);
                // Column 1 is mode 2, which ParFile leaves undefined, so its cells are empty.
                Assert.Equal("", sp[1, 6].Value);
                // Column 2 is mode 3, the one with bSpliceType 1, and its row 3 shows "MM".
                Assert.Equal("MM", sp[2, 3].Value);
                Assert.True(sp.Enabled);

                // The failed open must raise exactly one message and disable every grid, not only
                // the splice grid.
                List<string> texts = UI.Dialogs(() => Choose(main, "openFileDialog", bad, () => UI.Click(open)));
                Assert.Equal(new[] { "Open file error" }, texts);
                Assert.All(UI.Get<DataGridView[]>(main, "m_pGrid"), g => Assert.False(g.Enabled));
            }
            finally
            {
                UI.CloseAll();
                File.Delete(good);
                File.Delete(bad);
            }
        }

        [Fact]
        public void SaveWritesTheModuleItOpened()
        {
            frmMainWELSALOR main = UI.OpenMain();
            string file = ParFile(main), saved = file + ".saved.par";
            try
            {
                Open(main, file);
                Choose(main, "saveFileDialog", saved, () => UI.Click(UI.Get<PictureBox>(main, "picBoxSave")));
                // A byte-for-byte match means the grids wrote back every field and each checksum
                // as read.
                Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(saved));
            }
            finally
            {
                UI.CloseAll();
                File.Delete(file);
                File.Delete(saved);
            }
        }

        [Fact]
        public void SwitchOrSaveOfAGridWithTextInANumberRowKeepsThatGridAndWritesNothing()
        {
            frmMainWELSALOR main = UI.OpenMain();
            string file = ParFile(main), saved = file + ".saved.par";
            try
            {
                Open(main, file);
                UI.Click(UI.Get<PictureBox>(main, "picBoxHeaterMode"));
                DataGridView ht = UI.Get<DataGridView>(main, "dgvHtMode");
                // Text is set straight into row 4's Value, past the key filter, so only the switch
                // and save checks can catch it.
                ht[0, 4].Value = "hot";
                // Said as the switch checks the heater grid, which then stays in view with the edit.
                Assert.Equal(new[] { "Input wrong, click to show the input range" },
                    UI.Dialogs(() => UI.Click(UI.Get<PictureBox>(main, "picBoxRecord"))));
                // The switch to the record grid is refused, so the heater grid, index 1, stays
                // current.
                Assert.Equal(1, UI.Get<int>(main, "m_CurGrid"));
                Assert.True(ht.Visible);
                Assert.Equal("hot", ht[0, 4].Value);
                // Said again as the save checks it.
                Assert.Equal(new[] { "Input wrong, click to show the input range" }, UI.Dialogs(() =>
                    Choose(main, "saveFileDialog", saved, () => UI.Click(UI.Get<PictureBox>(main, "picBoxSave")))));
                // The save is refused as well, so the chosen file is never created.
                Assert.False(File.Exists(saved));
                Assert.Equal(1, UI.Get<int>(main, "m_CurGrid"));
                Assert.True(ht.Visible);
                Assert.False(UI.Get<DataGridView>(main, "dgvRecord").Visible);
            }
            finally
            {
                UI.CloseAll();
                File.Delete(file);
            }
        }

        [Fact]
        public void ExportWritesTheRecordGridToSheetSpliceRecord()
        {
            frmMainWELSALOR main = UI.OpenMain();
            // A fresh name per run keeps parallel or earlier runs from sharing the file.
            string xls = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
            try
            {
                // Each record is built from 128 bytes: the first byte is 5 + i, and the name
                // starts at offset 36.
                StorageRecord[] records = new StorageRecord[2];
                for (int i = 0; i < 2; i++)
                {
                    byte[] b = new byte[128];
                    b[0] = (byte)(5 + i);
                    Encoding.ASCII.GetBytes("Lab " + i).CopyTo(b, 36);
                    records[i] = UI.Struct<StorageRecord>(b);
                }
                UI.Set(main, "RecordMessages", records);
                // byteLength is set to 2 along with the two records, so the record grid shows both
                // of them.
                UI.Set(main, "byteLength", 2);
                UI.Click(UI.Get<PictureBox>(main, "picBoxRecord"));
                Choose(main, "saveFileDialog", xls, () => UI.Click(UI.Get<PictureBox>(main, "picBoxSaveRecord")));

                DataGridView rd = UI.Get<DataGridView>(main, "dgvRecord");
                using (FileStream s = File.OpenRead(xls))
                {
                    ISheet sheet = new HSSFWorkbook(s).GetSheet("splice record");
                    // LastRowNum is zero-based, so 2 means a header row plus the two records.
                    Assert.Equal(2, sheet.LastRowNum);
                    for (int c = 0; c < rd.ColumnCount; c++)
                    {
                        Assert.Equal(rd.Columns[c].HeaderText, sheet.GetRow(0).GetCell(c).StringCellValue);
                        for (int r = 0; r < 2; r++)
                        {
                            // Each cell is compared as text, because the export writes string
                            // cells.
                            Assert.Equal(Convert.ToString(rd[c, r].Value), sheet.GetRow(r + 1).GetCell(c).StringCellValue);
                        }
                    }
                    Assert.Equal("No.", sheet.GetRow(0).GetCell(0).StringCellValue);
                    // Row 2 is the second record, whose first byte is 6; its column 2 is expected
                    // as 0.06.
                    Assert.Equal("0.06", sheet.GetRow(2).GetCell(2).StringCellValue);
                    Assert.StartsWith("Lab 1", sheet.GetRow(2).GetCell(1).StringCellValue);
                }
            }
            finally
            {
                UI.CloseAll();
                File.Delete(xls);
            }
        }

        [Fact]
        public void SwitchingGridsCarriesAnEditThroughF12Temp()
        {
            frmMainWELSALOR main = UI.OpenMain();
            string file = ParFile(main);
            try
            {
                Open(main, file);
                DataGridView sp = UI.Get<DataGridView>(main, "dgvSpMode");
                EditTests.Type(sp, 0, 17, "7");
                UI.Click(UI.Get<PictureBox>(main, "picBoxHeaterMode"));
                // The switch writes the edited splice data to template/F12Temp under the startup
                // folder.
                byte[] temp = File.ReadAllBytes(Path.Combine(Application.StartupPath, "template", "F12Temp"));
                // The 7 typed into row 17 is stored as 57 in bKerfOff.
                Assert.Equal(57, UI.Struct<ParameterModule>(temp).SpliceMode[0].bKerfOff);
                // The heater grid shows wHeaterTemp 180 from ParFile.
                Assert.Equal((ushort)180, UI.Get<DataGridView>(main, "dgvHtMode")[0, 4].Value);

                UI.Click(UI.Get<PictureBox>(main, "picBoxSpliceMode"));
                // Switching back reads the edit from the stored data, so the cell shows 7 again.
                Assert.Equal(7, sp[0, 17].Value);
            }
            finally
            {
                UI.CloseAll();
                File.Delete(file);
            }
        }

        /// <summary>
        /// A temp .par file: splice modes 1 and 3 defined, with the checksums the program gives
        /// them, and heater mode 1.
        /// </summary>
        internal static string ParFile(frmMainWELSALOR main)
        {
            // Marshal.SizeOf gives the image size, so every field not set below stays zero.
            ParameterModule p = UI.Struct<ParameterModule>(new byte[Marshal.SizeOf(typeof(ParameterModule))]);
            SPLICE[] sp = p.SpliceMode;
            // Indices 0 and 2 are modes 1 and 3; only they have bModeDefine set.
            sp[0].bModeDefine = 1;
            sp[0].bLeftFocus = 12;
            sp[0].bKerfOff = 45;
            sp[0].bTargetLoss = 3;
            Encoding.ASCII.GetBytes("SM-A").CopyTo(sp[0].ModeName, 0);
            sp[2].bModeDefine = 1;
            sp[2].bSpliceType = 1;
            sp[2].arcFuseArc.wTimeCount = 1500;
            // The checksum is taken last, after every other field of the entry is set. It is
            // computed by the form's crc32c over the first 124 bytes of the entry, so any field
            // changed later would make it stale.
            foreach (int i in new[] { 0, 2 })
            {
                sp[i].DataCrc = (uint)UI.Call(main, "crc32c", UI.Bytes(sp[i]), 124);
            }
            p.HeaterMode[0].bModeDefine = 1;
            p.HeaterMode[0].bHeaterContrl = 2;
            p.HeaterMode[0].wHeaterTemp = 180;
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".par");
            File.WriteAllBytes(file, UI.Bytes(p));
            return file;
        }

        /// <summary>What picBoxOpen does once its dialog gave the file.</summary>
        internal static void Open(frmMainWELSALOR main, string file)
        {
            // The form's current language file is passed along, so the grids are filled as in a
            // normal open.
            UI.Call(main, "OpenParFile", file, UI.Get<string>(main, "m_curLangFile"), true);
        }

        /// <summary>
        /// Runs act while Mono's file dialog (a modal form) is answered as a user does: the path
        /// typed into its name box, then its Open or Save button pressed.
        /// </summary>
        internal static void Choose(frmMainWELSALOR main, string dialog, string path, Action act)
        {
            FileDialog d = UI.Get<FileDialog>(main, dialog);
            BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
            // UI.Modal runs act and passes the modal forms it shows to the handler. Only Mono's
            // DialogForm is answered, through FileDialog's private name box and button.
            UI.Modal<Form>(act, f =>
            {
                if (f.GetType().Name == "DialogForm")
                {
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(d)).Text = path;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(d)).PerformClick();
                }
            });
        }
    }
}
