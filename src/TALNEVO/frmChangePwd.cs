/*
 * Modal dialog that reads a new password and its confirmation. When they are non-empty and equal,
 * it writes the password to the current user's registry key and closes with OK. Cancel closes with
 * DialogResult.Cancel and writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TALNEVO
{
    /// <summary>
    /// Takes the new password twice and keeps it as "Password" under
    /// HKEY_CURRENT_USER\Software\(VERSION.Register_Name).
    /// </summary>
    public class frmChangePwd : Form
    {
        private TextBox txtNewPwd;
        private TextBox txtConfirmPwd;

        public frmChangePwd()
        {
            Label lblNewPwd = new Label();
            lblNewPwd.Text = "New password";
            lblNewPwd.SetBounds(10, 13, 110, 20);

            txtNewPwd = new TextBox();
            txtNewPwd.PasswordChar = '*';
            txtNewPwd.SetBounds(125, 10, 150, 20);

            Label lblConfirmPwd = new Label();
            lblConfirmPwd.Text = "Confirm password";
            lblConfirmPwd.SetBounds(10, 43, 110, 20);

            txtConfirmPwd = new TextBox();
            txtConfirmPwd.PasswordChar = '*';
            txtConfirmPwd.SetBounds(125, 40, 150, 20);

            // OK has no DialogResult of its own, so the dialog stays open until btnOK_Click passes
            // validation and sets one.
            Button btnOK = new Button();
            btnOK.Text = "OK";
            btnOK.SetBounds(105, 75, 80, 25);
            btnOK.Click += new EventHandler(btnOK_Click);

            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(195, 75, 80, 25);

            Text = "Change Password";
            ClientSize = new Size(285, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(lblNewPwd);
            Controls.Add(txtNewPwd);
            Controls.Add(lblConfirmPwd);
            Controls.Add(txtConfirmPwd);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string msg = null;
            // Emptiness is tested first, so two empty boxes report the empty message rather than a
            // mismatch. The comparison below is ordinal and case-sensitive.
            if (txtNewPwd.Text == string.Empty)
            {
                msg = "Password can not be empty";
            }
            else if (txtNewPwd.Text != txtConfirmPwd.Text)
            {
                msg = "The two passwords are not the same";
            }
            if (msg != null)
            {
                // Type 1 shows only an OK button. Returning afterwards keeps this dialog open with
                // the typed text, so the user can try again.
                frmShowMessage frm = new frmShowMessage(msg, 1);
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowDialog();
                return;
            }

            // CreateSubKey opens the key, or creates it if it is absent. The using block closes
            // the key once the value is stored as a string.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\" + VERSION.Register_Name))
            {
                key.SetValue("Password", txtNewPwd.Text);
            }
            // Setting DialogResult on a modal form closes it and hands OK to the ShowDialog
            // caller.
            DialogResult = DialogResult.OK;
        }
    }
}
