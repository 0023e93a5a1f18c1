/*
 * Fixed-size modal box showing one message centred above an OK button, or above OK and Cancel when
 * type is 2. The caller reads the chosen DialogResult after ShowDialog returns.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TALNEVO
{
    /// <summary>
    /// A modal message: type 1 (ShowMessage.MB_OK) has OK, type 2 (MB_OKCANCEL) OK and Cancel.
    /// </summary>
    public class frmShowMessage : Form
    {
        private Label lblMessage;
        private Button btnOK;
        private Button btnCancel;

        public frmShowMessage(string message, int type)
        {
            lblMessage = new Label();
            lblMessage.Text = message;
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            lblMessage.SetBounds(10, 10, 300, 60);

            btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(120, 80, 80, 25);

            btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(170, 80, 80, 25);
            // Any type other than 2 leaves only OK, centred in the 320-wide client: 120 + 80 / 2 =
            // 160.
            btnCancel.Visible = false;
            if (type == 2)
            {
                // Moving OK to 70 centres the pair, which spans 70 to 250. Only in this case does
                // Escape map to Cancel.
                btnOK.Left = 70;
                btnCancel.Visible = true;
                CancelButton = btnCancel;
            }

            Text = VERSION.Register_Name;
            ClientSize = new Size(320, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AcceptButton = btnOK;
            Controls.Add(lblMessage);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }
    }
}
