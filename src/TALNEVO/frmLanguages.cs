/*
 * Dialog that turns a hexadecimal flag string into 32 check boxes, one for each bit. On OK it
 * packs the boxes back into uValue for the caller to read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TALNEVO
{
    /// <summary>
    /// Edits a language flag word (Lang Flag 0 or 1), one check box a bit, labelled with the
    /// language's name from the main form's language list, or by its bit past that list.
    /// </summary>
    public class frmLanguages : Form
    {
        /// <summary>
        /// Holds the parsed input until OK, so a cancelled dialog leaves it equal to the value
        /// passed in.
        /// </summary>
        public uint uValue;

        private CheckBox[] chkBits = new CheckBox[32];

        public frmLanguages(int index, string flags)
        {
            // Parses in base 16: "5" checks bits 0 and 2. Text that is not hex, or that exceeds 32
            // bits, throws before any control is built.
            uValue = Convert.ToUInt32(flags, 16);
            string[] names = WELSALOR.frmMainWELSALOR.str_Language;
            for (int i = 0; i < chkBits.Length; i++)
            {
                chkBits[i] = new CheckBox();
                chkBits[i].Text = (i < names.Length) ? names[i] : "Bit " + i;
                chkBits[i].Checked = ((uValue >> i) & 1) != 0;
                // Lays the boxes out in four columns of eight: bit 9 sits in column 1 at x 100 and
                // in row 1 at y 35.
                chkBits[i].SetBounds(10 + (i / 8) * 90, 10 + (i % 8) * 25, 85, 22);
                Controls.Add(chkBits[i]);
            }

            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(190, 215, 80, 25);
            btnOK.Click += new EventHandler(btnOK_Click);

            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(280, 215, 80, 25);

            Text = "Lang Flag " + index;
            ClientSize = new Size(370, 250);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Rebuilt from zero, so every bit follows its box. Using 1u keeps the shift for bit 31
            // within the unsigned range.
            uValue = 0;
            for (int i = 0; i < chkBits.Length; i++)
            {
                if (chkBits[i].Checked)
                {
                    uValue |= 1u << i;
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
