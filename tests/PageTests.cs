/*
 * Checks that the main form's parameter grids turn a table image into display values, and that the
 * form's check methods write those values back into pmSave byte for byte. Each test opens the main
 * form with no port, reaches private members by name through UI, and closes every form in finally.
 * Block and hand-filled arrays build the expected images. SameTable compares a saved struct with
 * one of them, including the CRC-32C kept after the 124 data bytes. Other tests cover the
 * drop-down over an On/Off cell, the record arc-time units, the row labels and factory
 * initialisation from F12Default.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using WELSALOR;
using Xunit;

namespace TALNEVO.Tests
{
    public class PageTests
    {
        static readonly string Template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "template");

        /// <summary>
        /// Builds a 128-byte table image in which value k fills bytes 4k to 4k+3 in the machine's
        /// byte order. On a little-endian machine Block(1, 2) starts 01 00 00 00 02 00 00 00, and
        /// every byte not written stays 0.
        /// </summary>
        static byte[] Block(params uint[] v)
        {
            byte[] b = new byte[128];
            for (int k = 0; k < v.Length; k++)
            {
                BitConverter.GetBytes(v[k]).CopyTo(b, 4 * k);
            }
            // Written after the values, so it overrides the top byte of a 31st value; it lies
            // inside the 124 compared bytes, so the saved table must carry it too.
            b[123] = 9;
            return b;
        }

        /// <summary>Checks the 124 data bytes and that DataCrc is the CRC-32C the form computes.</summary>
        static void SameTable(frmMainWELSALOR main, byte[] expected, object table)
        {
            byte[] b = UI.Bytes(table);
            Assert.Equal(expected.Take(124), b.Take(124));
            // The form's crc32c is recomputed over expected's first 124 bytes and must equal the
            // field at offset 124, so the check must have stored the CRC of exactly the expected
            // data.
            Assert.Equal(UI.Call(main, "crc32c", expected, 124), BitConverter.ToUInt32(b, 124));
        }

        [Fact]
        public void SpliceModeColumnFilledAndCheckedGivesItsBytes()
        {
            frmMainWELSALOR main = UI.OpenMain();
            try
            {
                // Every SPLICE field a row shows, each with its own value (Min Loss 0.29, which a
                // truncating check stores as 28); arc units and SpliceDomain have no row and stay 0.
                byte[] b = new byte[128];
                // These 62 values fill offsets 0 to 61, so the first ASCII text below starts right
                // after them, at 62.
                new byte[] { 0xAA, 0xAA, 0x2A, 0, 9, 0, 1, 1, 3, 2, 23, 1, 40, 41, 92, 95, 1, 0, 1, 29, 150, 15, 30, 45,
                    16, 10, 30, 0, 150, 0, 20, 0, 180, 0, 60, 0, 0xD0, 7, 25, 0, 100, 0, 50, 0, 60, 0, 70, 0, 80, 0,
                    11, 12, 1, 13, 1, 2, 3, 4, 5, 6, 7, 8 }.CopyTo(b, 0);
                Encoding.ASCII.GetBytes("T1").CopyTo(b, 62);
                Encoding.ASCII.GetBytes("Mode").CopyTo(b, 70);
                Encoding.ASCII.GetBytes("Note text").CopyTo(b, 78);
                b[100] = 77;
                ParameterModule p = UI.Zero<ParameterModule>();
                p.SpliceMode[0] = UI.Struct<SPLICE>(b);
                // The check reads back only defined modes, into pmSave.
                UI.Get<ParameterModule>(main, "pmSave").SpliceMode[0].bModeDefine = 1;

                UI.Set(main, "iUserType", (int)UserType.U_Super);
                DataGridView grid = UI.Get<DataGridView>(main, "dgvSpMode");
                Assert.Equal(0, UI.Call(main, "LoadSpliceModeGrid", grid, p, UI.Get<string>(main, "m_curLangFile"), true));
                Assert.Equal(96, grid.RowCount);
                // The check parses the cells into pmSave rather than p, which is why pmSave's mode
                // 0 was marked defined above and why SameTable reads pmSave.
                Assert.Equal(0, UI.Call(main, "CheckSpliceModeGrid", grid, p));
                SameTable(main, b, UI.Get<ParameterModule>(main, "pmSave").SpliceMode[0]);
            }
            finally
            {
                // Runs even when an assertion fails, so a later test's OpenMain does not meet this
                // test's forms in Application.OpenForms.
                UI.CloseAll();
            }
        }

        [Fact]
        public void UserInfoAndFactorySystemFilledAndCheckedComeBackWithTheirUnits()
        {
            frmMainWELSALOR main = UI.OpenMain();
            try
            {
                byte[] user = Block(1, 2, 3, 4, 5, 6, 0x7E810800, 4294967295);
                byte[] sys = Block(10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 1013, 8000, 9965, 20, 21, 22, 23, 1);
                ParameterModule p = UI.Zero<ParameterModule>();
                p.UserInfoParameter[0] = UI.Struct<USERINFO>(user);
                p.FactroyParameter.FactorSysPar = UI.Struct<TABLEFACTORYSYS>(sys);
                DataGridView[] grids = UI.Get<DataGridView[]>(main, "parTabGrids");
                string lang = UI.Get<string>(main, "m_curLangFile");

                Assert.Equal(0, UI.Call(main, "LoadUserInfoGrid", grids[0], p, lang, true));
                // In rows 10 to 12 the grid shows 1013 as 101.3, 8000 as (8000 − 10000) / 100 =
                // −20 and 9965 as 9965 − 10000 = −35.
                Assert.Equal(0, UI.Call(main, "LoadFact_SystemGrid", grids[2], p, lang, true));
                // Pressure in tenths, temperature in hundredths and the result, both from 10000.
                Assert.Equal(new[] { "101.3", "-20", "-35" }, Enumerable.Range(10, 3).Select(r => grids[2].Rows[r].Cells[0].Value.ToString()));
                // The third argument picks the page: 3 writes grids[0] and 5 writes grids[2] into
                // pmSave, as the SameTable calls show, so in these calls the page number is the
                // grid index plus 3.
                Assert.Equal(0, UI.Call(main, "CheckParametersGrid", grids, p, 3));
                Assert.Equal(0, UI.Call(main, "CheckParametersGrid", grids, p, 5));

                ParameterModule saved = UI.Get<ParameterModule>(main, "pmSave");
                SameTable(main, user, saved.UserInfoParameter[0]);
                SameTable(main, sys, saved.FactroyParameter.FactorSysPar);
            }
            finally
            {
                UI.CloseAll();
            }
        }

        [Fact]
        public void DropDownChoiceOverOnOffCellReachesTheModeWhenTheGridIsChecked()
        {
            frmMainWELSALOR main = UI.OpenMain();
            try
            {
                UI.Call(main, "OpenParFile", Path.Combine(Template, "F12Default"), UI.Get<string>(main, "m_curLangFile"), true);
                DataGridView grid = UI.Get<DataGridView>(main, "dgvSpMode");
                ComboBox cmb = UI.Get<ComboBox>(main, "cmb_SpMode");
                // Row 10, Arc Adjust, of the default SM mode in column 0. Windows selects a clicked
                // cell before CurrentCellChanged, Mono after it: select it first, as Windows does.
                grid[0, 10].Selected = true;
                grid.CurrentCell = grid[0, 10];
                Assert.True(cmb.Visible);
                Assert.Equal("On", cmb.SelectedItem);

                cmb.SelectedIndex = 0;
                // ComboBox raises SelectionChangeCommitted only for a user's choice, not when
                // SelectedIndex is set in code, so the protected raiser is invoked to run the
                // form's handler that copies the choice into the cell.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(cmb, new object[] { EventArgs.Empty });
                Assert.Equal("Off", grid[0, 10].Value);

                // Going to the heater page is what parses the splice mode grid into pmSave here;
                // the Off choice comes back as bArcAdjust 0.
                UI.Click(UI.Get<PictureBox>(main, "picBoxHeaterMode"));
                Assert.Equal(0, UI.Get<ParameterModule>(main, "pmSave").SpliceMode[0].bArcAdjust);
            }
            finally
            {
                UI.CloseAll();
            }
        }

        [Fact]
        public void RecordGridShowsEachArcTimeInItsOwnUnit()
        {
            frmMainWELSALOR main = UI.OpenMain();
            try
            {
                StorageRecord r = UI.Struct<StorageRecord>(new byte[128]);
                // The preheat arc keeps bTimeUnit 0 and shows in ms; the fuse and second arcs have
                // bTimeUnit 1 and show in s, as the final assertion checks.
                r.arcPreheatArc.wTimeCount = 180;
                r.arcFuseArc.bTimeUnit = 1;
                r.arcFuseArc.wTimeCount = 2;
                r.arcSecondArc.bTimeUnit = 1;
                r.arcSecondArc.wTimeCount = 3;
                // The record list is set directly instead of being received, with byteLength 1 to
                // go with the single record.
                UI.Set(main, "RecordMessages", new[] { r });
                UI.Set(main, "byteLength", 1);

                UI.Click(UI.Get<PictureBox>(main, "picBoxRecord"));
                DataGridView grid = UI.Get<DataGridView>(main, "dgvRecord");
                Assert.Equal(new[] { "180ms", "2s", "3s" }, new[] { 15, 17, 19 }.Select(c => grid[c, 0].Value));
            }
            finally
            {
                UI.CloseAll();
            }
        }

        [Fact]
        public void GridSwitchLabelsTheSpliceModeGridsBasicRowsFromTheLanguageFile()
        {
            frmMainWELSALOR main = UI.OpenMain();
            try
            {
                UI.Click(UI.Get<PictureBox>(main, "picBoxHeaterMode"));
                UI.Click(UI.Get<PictureBox>(main, "picBoxSpliceMode"));

                string[] lines = File.ReadAllLines(Path.Combine(Template, "F12English.txt"));
                int start = Array.IndexOf(lines, "[SpMode_Menu]") + 1;
                string[] basic = lines.Skip(start).Take(Array.IndexOf(lines, "[SpMode_Menu_End]") - start).ToArray();
                DataGridView grid = UI.Get<DataGridView>(main, "dgvSpMode");
                Assert.Equal(40, basic.Length);
                // The headers must equal the labels in order with no extra rows, so after the
                // switch the grid shows only these 40 rows.
                Assert.Equal(basic, grid.Rows.Cast<DataGridViewRow>().Select(row => row.HeaderCell.Value));
            }
            finally
            {
                UI.CloseAll();
            }
        }

        [Fact]
        public void FactoryInitFillsEveryParameterPageFromF12Default()
        {
            frmMainWELSALOR main = UI.OpenMain();
            try
            {
                Assert.Equal(new[] { "Are you sure to initial all parameters?" },
                    UI.Dialogs(() => UI.Click(UI.Get<PictureBox>(main, "picBoxInit"))));

                DataGridView[] grids = UI.Get<DataGridView[]>(main, "parTabGrids");
                Assert.All(grids, g => Assert.True(g.RowCount > 0 && g.Rows.Cast<DataGridViewRow>().All(row => row.Cells[0].Value != null)));
                // Checking the eight pages 3 to 10 must raise no message at all, so a check that
                // complains about any cell fails the test.
                Assert.Empty(UI.Dialogs(() =>
                {
                    for (int g = 3; g <= 10; g++)
                    {
                        Assert.Equal(0, UI.Call(main, "CheckParametersGrid", grids, UI.Get<ParameterModule>(main, "pmSave"), g));
                    }
                }));
                // User info to machine: the checked pages hold the file's tables, CRCs included.
                byte[] file = File.ReadAllBytes(Path.Combine(Template, "F12Default"));
                // The first 3200 bytes of pmSave's image must equal the file's, so each checked
                // page has rebuilt its table and CRC as F12Default stores them.
                Assert.Equal(file.Take(3200), UI.Bytes(UI.Get<ParameterModule>(main, "pmSave")).Take(3200));
            }
            finally
            {
                UI.CloseAll();
            }
        }
    }
}
