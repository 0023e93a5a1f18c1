using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WELSALOR;
using Xunit;

namespace TALNEVO.Tests
{
    public class MachineTests
    {
        /// <summary>The machine page (hidden in END_USER) after a file with serial 123 45678901.</summary>
        static DataGridView MachinePage(frmMainWELSALOR main)
        {
            GridTests.Open(main, GridTests.Par(1));
            UI.Click(UI.Get<Label>(main, "labMachine"));
            return UI.Get<DataGridView>(main, "dgvMachine");
        }

        /// <summary>
        /// Commits text into the serial cell and raises CellValidated, as the grid does on Windows.
        /// (Mono raises CellValidated before it commits the edit, so the handler would read the
        /// old value.)
        /// </summary>
        static string[] Enter(DataGridView g, string text, DialogResult answer = DialogResult.OK)
        {
            g[0, 17].Value = text;
            return UI.Dialogs(() => UI.Call(g, "OnCellValidated", new DataGridViewCellEventArgs(0, 17)), answer).ToArray();
        }

        [Fact]
        public void SerialNumberOf11DigitsIsStoredAsBcdOnlyAfterItsConfirmation()
        {
            frmMainWELSALOR main = UI.OpenMain();
            try
            {
                DataGridView m = MachinePage(main);
                Assert.Equal("12345678901", m[0, 17].Value);
                m.CurrentCell = m[0, 17];

                Assert.Equal(new[] { "Sure to modify?" }, Enter(m, "98765432109"));
                TABLE_MACHINE t = UI.Get<ParameterModule>(main, "pmSave").MachineParameter;
                Assert.Equal(0x987, t.lMachSerNumF3);
                Assert.Equal(0x65432109u, t.lMachSerNum);
                Assert.Equal(0xA5, t.bSerialLockFlag0);

                // Another length, or no confirmation, puts the stored number back.
                Assert.Equal(new[] { "Sure to modify?", "Machine Serial Num Length must be 11" }, Enter(m, "9876543210"));
                Assert.Equal("98765432109", m[0, 17].Value);
                // Pasted text passes the key filter: a non-digit is refused in the same way.
                Assert.Equal(new[] { "Sure to modify?", "Input wrong" }, Enter(m, "9876543210x"));
                Assert.Equal("98765432109", m[0, 17].Value);
                Enter(m, "11111111111", DialogResult.Cancel);
                Assert.Equal("98765432109", m[0, 17].Value);
                Assert.Equal(0x987, UI.Get<ParameterModule>(main, "pmSave").MachineParameter.lMachSerNumF3);
            }
            finally
            {
                UI.CloseAll();
            }
        }

        [Fact]
        public void LanguageButtonWritesTheChosenFlagsIntoTheCell()
        {
            frmMainWELSALOR main = UI.OpenMain();
            try
            {
                DataGridView m = MachinePage(main);
                Button button = UI.Get<Button>(main, "btnLanguage");
                // A click selects the cell before it becomes current (Mono selects it after).
                m[0, 16].Selected = true;
                m.CurrentCell = m[0, 16];
                Assert.True(button.Visible);
                string title = null;
                UI.Modal<frmLanguages>(() => UI.Click(button), f =>
                {
                    title = f.Text;
                    UI.Get<CheckBox[]>(f, "chkBits")[0].Checked = true;
                    UI.Get<CheckBox[]>(f, "chkBits")[4].Checked = true;
                    f.AcceptButton.PerformClick();
                });
                Assert.Equal("Lang Flag 1", title);
                Assert.Equal("11", m[0, 16].Value);
                Assert.Equal("11", button.Text);
            }
            finally
            {
                UI.CloseAll();
            }
        }

        /// <summary>
        /// The state the form asked for: Xvfb has no window manager to iconify a window, so Mono's
        /// WindowState reads Normal back from X.
        /// </summary>
        static FormWindowState Asked(Form f)
        {
            return (FormWindowState)typeof(Form).GetField("window_state", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
        }

        [Fact]
        public void MinimizeWaitsForTheLineAndCloseEndsTheProgram()
        {
            frmMachineType start;
            using (Splicer splicer = new Splicer().Run())
            try
            {
                frmMainWELSALOR main = UI.OpenMain(splicer.Port, out start);
                UI.Call(main, "ChangeBtnEnable", false);
                UI.Click(UI.Get<PictureBox>(main, "picBoxMinimize"));
                Assert.Equal(FormWindowState.Normal, Asked(main));
                UI.Call(main, "ChangeBtnEnable", true);
                UI.Click(UI.Get<PictureBox>(main, "picBoxMinimize"));
                Assert.Equal(FormWindowState.Minimized, Asked(main));

                UI.Click(UI.Get<PictureBox>(main, "picBoxClose"));
                Assert.Empty(Application.OpenForms.Cast<Form>());
            }
            finally
            {
                UI.CloseAll();
            }
        }
    }
}
