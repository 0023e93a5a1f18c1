/*
 * Checks how the main form's grid cells take input. Taken feeds characters one by one to a cell
 * editor's key handler and keeps those it does not mark handled, which shows what each row
 * accepts. Type puts text into an editor and ends the edit, so the form's validation runs as it
 * does on Enter. UI.Dialogs gathers the message texts shown during a run. Each test opens a temp
 * .par from FileTests first, because the rows only take input once a file is loaded.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WELSALOR;
using Xunit;

namespace TALNEVO.Tests
{
    public class EditTests
    {
        [Fact]
        public void KeyFiltersLetThroughOnlyWhatTheRowTakes()
        {
            frmMainWELSALOR main = UI.OpenMain();
            string file = FileTests.ParFile(main);
            try
            {
                FileTests.Open(main, file);
                DataGridView sp = UI.Get<DataGridView>(main, "dgvSpMode");
                // Row 0 takes none of these keys and the name row 1 takes all of them. Row 4 also
                // allows a dot, row 6 only digits, and row 17 a minus.
                Assert.Equal("", Taken(sp, 0, "1a"));
                Assert.Equal("a.-1", Taken(sp, 1, "a.-1"));
                Assert.Equal("5.\b", Taken(sp, 4, "5.-a\b"));
                Assert.Equal("5\b", Taken(sp, 6, "5.-a\b"));
                Assert.Equal("5-\b", Taken(sp, 17, "5.-a\b"));

                UI.Click(UI.Get<PictureBox>(main, "picBoxHeaterMode"));
                // The heater grid's row 4 refuses the dot that the splice grid's row 4 lets
                // through.
                Assert.Equal("5\b", Taken(UI.Get<DataGridView>(main, "dgvHtMode"), 4, "5.-a\b"));
            }
            finally
            {
                UI.CloseAll();
                File.Delete(file);
            }
        }

        [Fact]
        public void ValuesOutOfRangeOrPastTheLimitAreRefusedWithTheInputRange()
        {
            frmMainWELSALOR main = UI.OpenMain();
            string file = FileTests.ParFile(main), saved = file + ".saved.par";
            try
            {
                FileTests.Open(main, file);
                DataGridView sp = UI.Get<DataGridView>(main, "dgvSpMode");
                List<string> texts = UI.Dialogs(() =>
                {
                    // 300 is above the top of the range that the first expected message names, so
                    // it raises the error.
                    Type(sp, 0, 17, "300");
                    // While the error stands, neither a switch nor a save goes ahead.
                    Assert.True(UI.Get<bool>(main, "bCellValidatedError"));
                    // Neither of these two clicks adds a message, since the list holds only the
                    // three range messages.
                    UI.Click(UI.Get<PictureBox>(main, "picBoxHeaterMode"));
                    FileTests.Choose(main, "saveFileDialog", saved, () => UI.Click(UI.Get<PictureBox>(main, "picBoxSave")));
                    // -50 is the low end of that range, so it is accepted and clears the error
                    // that 300 raised.
                    Type(sp, 0, 17, "-50");
                    // 25.6 is one tenth past the top of Target Loss's range, and 25.5 is exactly
                    // at the top.
                    Type(sp, 0, 4, "25.6");
                    Type(sp, 0, 4, "25.5");
                    // Eight characters are refused and seven, the stated limit, are accepted.
                    Type(sp, 0, 1, "ABCDEFGH");
                    Type(sp, 0, 1, "ABCDEFG");
                });
                Assert.Equal(new[] { "Gap Position Input wrong\nInput range:-50 ~ 205",
                    "Target Loss Input wrong\nInput range:0 ~ 25.5", "Name Input wrong\nInput range:7 characters" }, texts);
                // The switch tried while the error stood was refused, so the splice grid, index 0,
                // is still current.
                Assert.Equal(0, UI.Get<int>(main, "m_CurGrid"));
                Assert.False(File.Exists(saved));
                // The last value typed was accepted, so the flag is cleared again.
                Assert.False(UI.Get<bool>(main, "bCellValidatedError"));
            }
            finally
            {
                UI.CloseAll();
                File.Delete(file);
            }
        }

        /// <summary>Types text into a cell's editor and ends the edit, as Enter does.</summary>
        internal static void Type(DataGridView g, int col, int row, string text)
        {
            g.CurrentCell = g[col, row];
            g.BeginEdit(true);
            g.EditingControl.Text = text;
            g.EndEdit();
        }

        /// <summary>The keys that the editor of the row's first cell lets through.</summary>
        static string Taken(DataGridView g, int row, string keys)
        {
            g.CurrentCell = g[0, row];
            g.BeginEdit(true);
            string taken = "";
            foreach (char c in keys)
            {
                KeyPressEventArgs e = new KeyPressEventArgs(c);
                // OnKeyPress is protected, so it is called by reflection; the editor's handler
                // refuses a key by setting Handled.
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(g.EditingControl, new object[] { e });
                taken += e.Handled ? "" : c.ToString();
            }
            // CancelEdit drops the edit, so the cell keeps its value for the next row tested.
            g.CancelEdit();
            return taken;
        }
    }
}
