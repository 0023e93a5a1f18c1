using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using WELSALOR;

namespace TALNEVO
{
    /// <summary>
    /// The start window: picks the machine type and the serial port, opens the main form and
    /// hides; the main form shows it again on exit, and closing it ends the program.
    /// </summary>
    public class frmMachineType : Form
    {
        private ComboBox cmbMachineType;
        private ComboBox cmbComPort;
        private Button btnOpen;
        private List<Machinme_Type> machineTypes = new List<Machinme_Type>();

        public frmMachineType()
        {
            Label lblMachineType = new Label();
            lblMachineType.Text = "Machine type";
            lblMachineType.SetBounds(10, 13, 90, 20);

            cmbMachineType = new ComboBox();
            cmbMachineType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMachineType.SetBounds(105, 10, 220, 21);
            // The text of each type is what VERSION.GetMachineType gives while it is the current
            // one; the current type goes back to UNKNOWN until the user opens the main form.
            foreach (Machinme_Type type in Enum.GetValues(typeof(Machinme_Type)))
            {
                if (type != Machinme_Type.UNKNOWN)
                {
                    VERSION.MachineType = type;
                    machineTypes.Add(type);
                    cmbMachineType.Items.Add(VERSION.GetMachineType());
                }
            }
            VERSION.MachineType = Machinme_Type.UNKNOWN;
            cmbMachineType.SelectedIndex = 0;

            Label lblComPort = new Label();
            lblComPort.Text = "Port";
            lblComPort.SetBounds(10, 43, 90, 20);

            // A port name can also be typed, e.g. a pty link.
            cmbComPort = new ComboBox();
            cmbComPort.DropDownStyle = ComboBoxStyle.DropDown;
            cmbComPort.SetBounds(105, 40, 220, 21);
            cmbComPort.Items.AddRange(SerialPort.GetPortNames());
            if (cmbComPort.Items.Count > 0)
            {
                cmbComPort.SelectedIndex = 0;
            }

            btnOpen = new Button();
            btnOpen.Text = "Open";
            btnOpen.SetBounds(245, 75, 80, 25);
            btnOpen.Click += new EventHandler(btnOpen_Click);

            Text = VERSION.Register_Name;
            ClientSize = new Size(335, 110);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            AcceptButton = btnOpen;
            Controls.Add(lblMachineType);
            Controls.Add(cmbMachineType);
            Controls.Add(lblComPort);
            Controls.Add(cmbComPort);
            Controls.Add(btnOpen);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            VERSION.MachineType = machineTypes[cmbMachineType.SelectedIndex];
            VERSION.CurrentComNo = cmbComPort.Text;

            frmMainWELSALOR frm = new frmMainWELSALOR(this);
            frm.Show();
            Hide();
        }
    }
}
