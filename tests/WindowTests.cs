/*
 * Exercises the start and main windows through the UI helper. One test opens the main form on a
 * Splicer's port, checks that the port reached m_ComNo and that the windows swap, then clicks
 * Exit. The other checks which buttons show by default and that the heater button switches the
 * grid. Both tests call UI.CloseAll in finally, so cleanup runs even when an assertion fails.
 */
using System.Linq;
using System.Windows.Forms;
using WELSALOR;
using Xunit;

namespace TALNEVO.Tests
{
    public class WindowTests
    {
        [Fact]
        public void StartWindowOpensMainFormWithItsPortAndExitShowsItAgain()
        {
            frmMachineType start;
            // The try statement is the body of the using, so CloseAll runs before the splicer is
            // disposed.
            using (Splicer splicer = new Splicer().Run())
            try
            {
                frmMainWELSALOR main = UI.OpenMain(splicer.Port, out start);
                Assert.Equal(splicer.Port, UI.Get<string>(main, "m_ComNo"));
                // The same start instance is checked again after Exit, when it must be visible.
                Assert.False(start.Visible);
                Assert.True(main.Visible);

                // Exit closes the main form after its handshake and goodbye.
                UI.Click(UI.Get<PictureBox>(main, "picBoxExit"));
                Assert.True(start.Visible);
                Assert.False(main.Visible);
            }
            finally
            {
                UI.CloseAll();
            }
        }

        [Fact]
        public void EndUserButtonsAndHeaterClickSwitchesGrid()
        {
            // No Splicer is created here, and the main form opens through the no-argument
            // overload.
            frmMainWELSALOR main = UI.OpenMain();
            try
            {
                string[] visible = { "picBoxSpliceMode", "picBoxHeaterMode", "picBoxRecord", "picBoxCom", "picBoxRec",
                    "picBoxSend", "picBoxOpen", "picBoxSaveRecord", "picBoxExit", "picBoxNew", "picBoxDel",
                    "picBoxMinimize", "picBoxClose" };
                string[] hidden = { "picBoxParam", "picBoxSpliceTemp", "picBoxHeaterTemp", "picBoxSave", "picBoxInit",
                    "picBoxFlashPar", "picBoxChPwd", "pictureUnlock", "picBoxSetLang", "picBoxSetDate" };
                foreach (string name in visible)
                {
                    // The name is passed as the assertion message, so a failure reports which
                    // button.
                    Assert.True(UI.Get<PictureBox>(main, name).Visible, name);
                }
                foreach (string name in hidden)
                {
                    Assert.False(UI.Get<PictureBox>(main, name).Visible, name);
                }

                UI.Click(UI.Get<PictureBox>(main, "picBoxHeaterMode"));
                Assert.True(UI.Get<DataGridView>(main, "dgvHtMode").Visible);
                Assert.False(UI.Get<DataGridView>(main, "dgvSpMode").Visible);
                Assert.Equal(1, UI.Get<int>(main, "m_CurGrid"));
            }
            finally
            {
                UI.CloseAll();
            }
        }
    }
}
