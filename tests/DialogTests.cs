/*
 * Drives two small dialogs as a user would. Each test shows the form, sets its controls and
 * presses the button whose text is "OK" through Ok, then checks the form's result. UI.CloseAll
 * runs in finally, so a failed assertion still closes every form before the next test.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TALNEVO.Tests
{
    public class DialogTests
    {
        static void Ok(Form f)
        {
            UI.Click(f.Controls.OfType<Button>().First(b => b.Text == "OK"));
        }

        [Fact]
        public void LanguagesShowsTheFlagWordAsNamedBitsAndReturnsWhatIsChecked()
        {
            frmLanguages f = new frmLanguages(0, "5");
            f.Show();
            try
            {
                CheckBox[] bits = UI.Get<CheckBox[]>(f, "chkBits");
                // The flag word "5" is binary 101, so exactly bits 0 and 2 start checked.
                Assert.Equal(new[] { 0, 2 }, Enumerable.Range(0, 32).Where(i => bits[i].Checked));
                // Named bits show a language name, and any other bit shows its number, as bits 8
                // and 31 do.
                Assert.Equal(new[] { "English", "Chinese", "Korean", "Bit 8", "Bit 31" },
                    new[] { 0, 1, 7, 8, 31 }.Select(i => bits[i].Text));

                bits[0].Checked = false;
                bits[31].Checked = true;
                Ok(f);
                Assert.Equal(DialogResult.OK, f.DialogResult);
                // Bit 2 stays, bit 0 is cleared and bit 31 is set, which gives 0x80000000 | 0x4 =
                // 0x80000004.
                Assert.Equal(0x80000004u, f.uValue);
            }
            finally
            {
                UI.CloseAll();
            }
        }

        [Fact]
        public void ChangePasswordRefusesAnEmptyOrUnequalPassword()
        {
            frmChangePwd f = new frmChangePwd();
            f.Show();
            try
            {
                TextBox[] boxes = f.Controls.OfType<TextBox>().ToArray();
                // Each case holds the two texts typed and the one message expected; neither case
                // may leave the dialog with an OK result.
                foreach (string[] c in new[] { new[] { "", "", "Password can not be empty" },
                    new[] { "1234", "1243", "The two passwords are not the same" } })
                {
                    boxes[0].Text = c[0];
                    boxes[1].Text = c[1];
                    Assert.Equal(new[] { c[2] }, UI.Dialogs(() => Ok(f)));
                    Assert.NotEqual(DialogResult.OK, f.DialogResult);
                }
            }
            finally
            {
                UI.CloseAll();
            }
        }
    }
}
