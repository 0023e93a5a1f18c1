/*
 * Checks the splice grid's column commands and cell navigation. Par builds a parameter image with
 * the first modes defined, locked and given gap 10 + index, plus a template entry with gap 77. The
 * bytes go through unmanaged memory because the ParameterModule struct is marshalled. Open loads
 * the image through the form's OpenParFile and deletes the temp file. Mouse raises protected mouse
 * handlers by reflection, and Gap reads row 18, where gaps show, so each test can trace a mode's
 * column through new, delete, copy and paste.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WELSALOR;
using Xunit;

namespace TALNEVO.Tests
{
    public class GridTests
    {
        /// <summary>A .par image whose first modes splice modes are defined and locked, Gap 10 + index.</summary>
        internal static string Par(int modes)
        {
            int size = Marshal.SizeOf(typeof(ParameterModule));
            IntPtr ptr = Marshal.AllocHGlobal(size);
            // Memory from AllocHGlobal is not cleared, so zeros are copied in first; otherwise
            // unset fields would hold leftover bytes.
            Marshal.Copy(new byte[size], 0, ptr, size);
            // PtrToStructure yields the struct with its arrays, which can then be set by index.
            ParameterModule p = (ParameterModule)Marshal.PtrToStructure(ptr, typeof(ParameterModule));
            for (int i = 0; i < modes; i++)
            {
                p.SpliceMode[i].bModeDefine = 1;
                p.SpliceMode[i].bModeIndex = (byte)i;
                p.SpliceMode[i].bModeLock = 1;
                p.SpliceMode[i].bKerfGap = (byte)(10 + i);
            }
            p.SpliceTemp[0].bModeDefine = 1;
            p.SpliceTemp[0].bKerfGap = 77;
            p.MachineParameter.lMachSerNumF3 = 0x123;
            p.MachineParameter.lMachSerNum = 0x45678901;
            // The changed struct is written back over the block, and its bytes are copied out
            // before the block is freed.
            Marshal.StructureToPtr(p, ptr, false);
            byte[] image = new byte[size];
            Marshal.Copy(ptr, image, 0, size);
            Marshal.FreeHGlobal(ptr);
            // GetTempFileName creates an empty file; WriteAllBytes then replaces its content with
            // the image.
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, image);
            return path;
        }

        /// <summary>Opens the file into the grids as picBoxOpen does after its dialog.</summary>
        internal static void Open(frmMainWELSALOR main, string par)
        {
            UI.Call(main, "OpenParFile", par, UI.Get<string>(main, "m_curLangFile"), true);
            File.Delete(par);
        }

        static void Mouse(Control c, string on, int x, int y, int delta = 0)
        {
            // The handler name is built from on, so "Down", "Move", "Up" and "Wheel" each reach
            // their own OnMouse method, always with the left button and one click.
            typeof(Control).GetMethod("OnMouse" + on, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, delta) });
        }

        static object Gap(DataGridView g, int col)
        {
            return g[col, 18].Value;
        }

        [Fact]
        public void NewAndDeleteAModeColumnAndFullWhenAll128AreDefined()
        {
            frmMainWELSALOR main = UI.OpenMain();
            try
            {
                DataGridView sp = UI.Get<DataGridView>(main, "dgvSpMode");
                // New stays disabled until a file has been opened.
                Assert.False(UI.Get<PictureBox>(main, "picBoxNew").Enabled);
                Open(main, Par(3));
                Assert.True(UI.Get<PictureBox>(main, "picBoxNew").Enabled);

                // New fills the first free column from template 0, its index its own.
                UI.Click(UI.Get<PictureBox>(main, "picBoxNew"));
                ParameterModule pm = UI.Get<ParameterModule>(main, "pmSave");
                // With modes 0 to 2 defined, column 3 is the first free one, and it takes gap 77
                // from template entry 0.
                Assert.Equal("77", Gap(sp, 3).ToString());
                Assert.Equal(3, pm.SpliceMode[3].bModeIndex);
                Assert.Equal(1, pm.SpliceMode[3].bModeDefine);

                // Delete empties the current column, in the grid and in pmSave.
                sp.CurrentCell = sp[1, 5];
                UI.Click(UI.Get<PictureBox>(main, "picBoxDel"));
                Assert.Equal("", Gap(sp, 1));
                Assert.Equal(0, pm.SpliceMode[1].bModeDefine);
                // The neighbour column 2 keeps its gap of 10 + 2.
                Assert.Equal("12", Gap(sp, 2).ToString());

                // With all 128 modes defined, there is no free column for New.
                Open(main, Par(128));
                Assert.Equal(new[] { "Can not add any Splice Mode, full now!" },
                    UI.Dialogs(() => UI.Click(UI.Get<PictureBox>(main, "picBoxNew"))));
                // The last column, index 127, still holds 10 + 127 = 137, so the refused New
                // changed nothing.
                Assert.Equal("137", Gap(sp, 127).ToString());
            }
            finally
            {
                UI.CloseAll();
            }
        }

        [Fact]
        public void CopyAndPasteAColumnOnlyWithinItsGrid()
        {
            frmMainWELSALOR main = UI.OpenMain();
            try
            {
                DataGridView sp = UI.Get<DataGridView>(main, "dgvSpMode");
                ToolStripMenuItem paste = UI.Get<ToolStripMenuItem>(main, "toolStripMenuItem4");
                Open(main, Par(3));
                sp.CurrentCell = sp[2, 0];
                // toolStripMenuItem3 copies the current column, mode 2, and toolStripMenuItem4
                // pastes it.
                UI.Get<ToolStripMenuItem>(main, "toolStripMenuItem3").PerformClick();
                sp.CurrentCell = sp[5, 0];
                // Paste is enabled only while the current grid is the one the copy came from.
                Assert.True(paste.Enabled);
                paste.PerformClick();

                ParameterModule pm = UI.Get<ParameterModule>(main, "pmSave");
                Assert.Equal("12", Gap(sp, 5).ToString());
                Assert.Equal(5, pm.SpliceMode[5].bModeIndex);
                // The pasted mode takes its own column index and is unlocked, while the source
                // keeps index 2 and its lock.
                Assert.Equal(0, pm.SpliceMode[5].bModeLock);
                Assert.Equal(2, pm.SpliceMode[2].bModeIndex);
                Assert.Equal(1, pm.SpliceMode[2].bModeLock);
                // The pasted mode has a name of its own: naming it leaves the source's name alone.
                sp[5, 1].Value = "ABC";
                // 0 means the grid check found no bad cell once the new name was written back to
                // pmSave.
                Assert.Equal(0, UI.Call(main, "CheckSpliceModeGrid", sp, pm));
                Assert.NotEqual("ABC", System.Text.Encoding.ASCII.GetString(UI.Get<ParameterModule>(main, "pmSave").SpliceMode[2].ModeName, 0, 3));

                // On another grid the copied column cannot be pasted.
                UI.Click(UI.Get<PictureBox>(main, "picBoxHeaterMode"));
                // After the switch to the heater grid, the copied splice column cannot be pasted.
                Assert.False(paste.Enabled);
            }
            finally
            {
                UI.CloseAll();
            }
        }

        [Fact]
        public void ArrowsAndMarkerDragMoveTheCurrentCellOnlyAfterDataArrived()
        {
            frmMainWELSALOR main = UI.OpenMain();
            try
            {
                DataGridView sp = UI.Get<DataGridView>(main, "dgvSpMode");
                PictureBox v = UI.Get<PictureBox>(main, "picBoxVPoint");
                PictureBox h = UI.Get<PictureBox>(main, "picBoxHPoint");
                UI.Click(UI.Get<PictureBox>(main, "picBoxDown"));
                // Before any data arrived the arrows do nothing, so the row stays 0.
                Assert.Equal(0, sp.CurrentCell.RowIndex);

                Open(main, Par(3));
                UI.Click(UI.Get<PictureBox>(main, "picBoxRight"));
                UI.Click(UI.Get<PictureBox>(main, "picBoxRight"));
                UI.Click(UI.Get<PictureBox>(main, "picBoxDown"));
                Assert.Equal(2, sp.CurrentCell.ColumnIndex);
                Assert.Equal(1, sp.CurrentCell.RowIndex);
                // The markers scale by cell index: column 2 gives 2 * 890 / 127 + 2 = 16, and row
                // 1 gives 410 / 39 + 2 = 12, with integer division.
                Assert.Equal(2 * 890 / 127 + 2, h.Left);
                Assert.Equal(410 / 39 + 2, v.Top);

                // At the edges the cell stays and the marker stops at its end.
                sp.CurrentCell = sp[127, 39];
                UI.Click(UI.Get<PictureBox>(main, "picBoxDown"));
                UI.Click(UI.Get<PictureBox>(main, "picBoxRight"));
                Assert.Equal(39, sp.CurrentCell.RowIndex);
                Assert.Equal(127, sp.CurrentCell.ColumnIndex);
                Assert.Equal(410, v.Top);
                Assert.Equal(890, h.Left);

                // Dragging a marker picks the row or column at its place.
                Mouse(v, "Down", 5, 0);
                // The move is relative to the press at y 0, so -207 takes the marker from 410 to
                // 203.
                Mouse(v, "Move", 5, 203 - 410);
                Mouse(v, "Up", 5, 0);
                // After Up the marker no longer follows the mouse, so it stays at 203.
                Mouse(v, "Move", 5, 100);
                Assert.Equal(203, v.Top);
                // The row comes from the marker's place: 39 * 203 / 410 = 19.
                Assert.Equal(39 * 203 / 410, sp.CurrentCell.RowIndex);
                Mouse(h, "Down", 0, 5);
                // A drag far past the left edge stops the marker at 2, which picks column 0.
                Mouse(h, "Move", -2000, 5);
                Mouse(h, "Up", 0, 5);
                Assert.Equal(2, h.Left);
                Assert.Equal(0, sp.CurrentCell.ColumnIndex);
            }
            finally
            {
                UI.CloseAll();
            }
        }

        [Fact]
        public void WheelMovesTheCurrentCellButNotAfterAFailedValidation()
        {
            frmMainWELSALOR main = UI.OpenMain();
            try
            {
                DataGridView sp = UI.Get<DataGridView>(main, "dgvSpMode");
                Open(main, Par(3));
                sp.CurrentCell = sp[0, 18];
                // Wheel delta -120 moves one row down and +120 one row up, so from row 18 the cell
                // ends at 18 + 2 - 1 = 19.
                Mouse(sp, "Wheel", 10, 10, -120);
                Mouse(sp, "Wheel", 10, 10, -120);
                Mouse(sp, "Wheel", 10, 10, 120);
                Assert.Equal(19, sp.CurrentCell.RowIndex);

                // A Target Loss out of its range fails validation; the wheel then only says so.
                sp.CurrentCell = sp[0, 4];
                sp.BeginEdit(true);
                // Row 4 is Target Loss, whose range tops out at 25.5, so 30 fails validation.
                sp.EditingControl.Text = "30";
                Assert.Contains("Input range", UI.Dialogs(() => sp.EndEdit())[0]);
                Assert.Equal(new[] { "The Latest data Input error!" },
                    UI.Dialogs(() => Mouse(sp, "Wheel", 10, 10, -120)));
                // The wheel only shows its message, so the cell stays on row 4.
                Assert.Equal(4, sp.CurrentCell.RowIndex);
            }
            finally
            {
                UI.CloseAll();
            }
        }
    }
}
