using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

namespace WELSALOR
{
    partial class frmMainWELSALOR
    {
        public frmMainWELSALOR(System.Windows.Forms.Form parent)
        {
            InitializeComponent();
            parentForm = parent;
            m_ComNo = TALNEVO.VERSION.CurrentComNo;
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dgvSpMode = new System.Windows.Forms.DataGridView();
            this.dgvHtMode = new System.Windows.Forms.DataGridView();
            this.dgvRecord = new System.Windows.Forms.DataGridView();
            this.dgvUserInfo = new System.Windows.Forms.DataGridView();
            this.dgvEncrypt = new System.Windows.Forms.DataGridView();
            this.dgvFactSystem = new System.Windows.Forms.DataGridView();
            this.dgvFactMotor = new System.Windows.Forms.DataGridView();
            this.dgvFactMotorDis = new System.Windows.Forms.DataGridView();
            this.dgvFactCamera = new System.Windows.Forms.DataGridView();
            this.dgvSpOption = new System.Windows.Forms.DataGridView();
            this.dgvMachine = new System.Windows.Forms.DataGridView();
            this.dgvSpTemp = new System.Windows.Forms.DataGridView();
            this.dgvHtTemp = new System.Windows.Forms.DataGridView();
            this.picBoxSpliceMode = new System.Windows.Forms.PictureBox();
            this.picBoxHeaterMode = new System.Windows.Forms.PictureBox();
            this.picBoxRecord = new System.Windows.Forms.PictureBox();
            this.picBoxParam = new System.Windows.Forms.PictureBox();
            this.picBoxSpliceTemp = new System.Windows.Forms.PictureBox();
            this.picBoxHeaterTemp = new System.Windows.Forms.PictureBox();
            this.picBoxCom = new System.Windows.Forms.PictureBox();
            this.picBoxRec = new System.Windows.Forms.PictureBox();
            this.picBoxSend = new System.Windows.Forms.PictureBox();
            this.picBoxOpen = new System.Windows.Forms.PictureBox();
            this.picBoxSave = new System.Windows.Forms.PictureBox();
            this.picBoxSaveRecord = new System.Windows.Forms.PictureBox();
            this.picBoxExit = new System.Windows.Forms.PictureBox();
            this.picBoxNew = new System.Windows.Forms.PictureBox();
            this.picBoxDel = new System.Windows.Forms.PictureBox();
            this.picBoxInit = new System.Windows.Forms.PictureBox();
            this.picBoxFlashPar = new System.Windows.Forms.PictureBox();
            this.picBoxChPwd = new System.Windows.Forms.PictureBox();
            this.pictureUnlock = new System.Windows.Forms.PictureBox();
            this.picBoxSetLang = new System.Windows.Forms.PictureBox();
            this.picBoxSetDate = new System.Windows.Forms.PictureBox();
            this.picBoxMinimize = new System.Windows.Forms.PictureBox();
            this.picBoxClose = new System.Windows.Forms.PictureBox();
            this.picBoxUp = new System.Windows.Forms.PictureBox();
            this.picBoxDown = new System.Windows.Forms.PictureBox();
            this.picBoxLeft = new System.Windows.Forms.PictureBox();
            this.picBoxRight = new System.Windows.Forms.PictureBox();
            this.VpanelScroll = new System.Windows.Forms.Panel();
            this.picBoxVPoint = new System.Windows.Forms.PictureBox();
            this.HpanelScroll = new System.Windows.Forms.Panel();
            this.picBoxHPoint = new System.Windows.Forms.PictureBox();
            this.picBoxprgsBar = new System.Windows.Forms.PictureBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.labUserInfo = new System.Windows.Forms.Label();
            this.labEncrypt = new System.Windows.Forms.Label();
            this.labFactSystem = new System.Windows.Forms.Label();
            this.labFactMotor = new System.Windows.Forms.Label();
            this.labFactMotorDis = new System.Windows.Forms.Label();
            this.labFactCamera = new System.Windows.Forms.Label();
            this.labSpOption = new System.Windows.Forms.Label();
            this.labMachine = new System.Windows.Forms.Label();
            this.labCOM = new System.Windows.Forms.Label();
            this.labMainBoard = new System.Windows.Forms.Label();
            this.tbMainBoard = new System.Windows.Forms.TextBox();
            this.cmb_SpMode = new System.Windows.Forms.ComboBox();
            this.btnLanguage = new System.Windows.Forms.Button();
            this.DatePicker = new System.Windows.Forms.DateTimePicker();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.VpanelScroll.SuspendLayout();
            this.HpanelScroll.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvSpMode
            // 
            this.dgvSpMode.AllowUserToAddRows = false;
            this.dgvSpMode.AllowUserToDeleteRows = false;
            for (int i = 0; i < SP_MODE_MAX_COL; i++)
            {
                this.dgvSpMode.Columns.Add("Column" + i, (i + 1).ToString());
                this.dgvSpMode.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSpMode.Location = new System.Drawing.Point(10, 124);
            this.dgvSpMode.Name = "dgvSpMode";
            this.dgvSpMode.RowHeadersWidth = 240;
            this.dgvSpMode.Size = new System.Drawing.Size(960, 480);
            this.dgvSpMode.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgvSpMode.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvSpMode_CellValidating);
            this.dgvSpMode.CurrentCellChanged += new System.EventHandler(this.dgv_CurrentCellChanged);
            this.dgvSpMode.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvSpMode_EditingControlShowing);
            this.dgvSpMode.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseWheel);
            // 
            // dgvHtMode
            // 
            this.dgvHtMode.AllowUserToAddRows = false;
            this.dgvHtMode.AllowUserToDeleteRows = false;
            for (int i = 0; i < HT_MODE_MAX_COL; i++)
            {
                this.dgvHtMode.Columns.Add("Column" + i, (i + 1).ToString());
                this.dgvHtMode.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvHtMode.Location = new System.Drawing.Point(10, 124);
            this.dgvHtMode.Name = "dgvHtMode";
            this.dgvHtMode.RowHeadersWidth = 240;
            this.dgvHtMode.Size = new System.Drawing.Size(960, 480);
            this.dgvHtMode.Visible = false;
            this.dgvHtMode.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgvHtMode.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvHtMode_CellValidating);
            this.dgvHtMode.CurrentCellChanged += new System.EventHandler(this.dgv_CurrentCellChanged);
            this.dgvHtMode.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvHtMode_EditingControlShowing);
            this.dgvHtMode.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseWheel);
            // 
            // dgvRecord
            // 
            this.dgvRecord.AllowUserToAddRows = false;
            this.dgvRecord.AllowUserToDeleteRows = false;
            string[] recordNames = { "No.", "Splice Place", "Loss Estimate", "Core Angle", "Left Angle", "Right Angle", "Clad Axis Offset",
                "Core Axis Offset", "Loss Limit", "Cleave Angle Limit", "Gap Position", "Gap", "Overlap", "Fiber Type",
                "Preheat Arc Value", "Preheat Arc Time", "Fuse Arc Value", "Fuse Arc Time", "Second Arc Value", "Second Arc Time", "Splice Date" };
            for (int i = 0; i < recordNames.Length; i++)
            {
                this.dgvRecord.Columns.Add("Column" + i, recordNames[i]);
                this.dgvRecord.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvRecord.Location = new System.Drawing.Point(10, 124);
            this.dgvRecord.Name = "dgvRecord";
            this.dgvRecord.ReadOnly = true;
            this.dgvRecord.RowHeadersWidth = 50;
            this.dgvRecord.Size = new System.Drawing.Size(960, 480);
            this.dgvRecord.Visible = false;
            this.dgvRecord.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgvRecord.CurrentCellChanged += new System.EventHandler(this.dgv_CurrentCellChanged);
            this.dgvRecord.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseWheel);
            // 
            // dgvUserInfo
            // 
            this.dgvUserInfo.AllowUserToAddRows = false;
            this.dgvUserInfo.AllowUserToDeleteRows = false;
            this.dgvUserInfo.Columns.Add("Column0", "Value");
            this.dgvUserInfo.Columns[0].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvUserInfo.Columns[0].Width = 300;
            this.dgvUserInfo.Location = new System.Drawing.Point(10, 124);
            this.dgvUserInfo.Name = "dgvUserInfo";
            this.dgvUserInfo.RowHeadersWidth = 240;
            this.dgvUserInfo.Size = new System.Drawing.Size(960, 480);
            this.dgvUserInfo.Visible = false;
            this.dgvUserInfo.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgvUserInfo.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvUserInfo_CellValidating);
            this.dgvUserInfo.CurrentCellChanged += new System.EventHandler(this.dgv_CurrentCellChanged);
            this.dgvUserInfo.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvUserInfo_EditingControlShowing);
            this.dgvUserInfo.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseWheel);
            // 
            // dgvEncrypt
            // 
            this.dgvEncrypt.AllowUserToAddRows = false;
            this.dgvEncrypt.AllowUserToDeleteRows = false;
            this.dgvEncrypt.Columns.Add("Column0", "Value");
            this.dgvEncrypt.Columns[0].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvEncrypt.Columns[0].Width = 300;
            this.dgvEncrypt.Location = new System.Drawing.Point(10, 124);
            this.dgvEncrypt.Name = "dgvEncrypt";
            this.dgvEncrypt.RowHeadersWidth = 240;
            this.dgvEncrypt.Size = new System.Drawing.Size(960, 480);
            this.dgvEncrypt.Visible = false;
            this.dgvEncrypt.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgvEncrypt.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvEncrypt_CellValidating);
            this.dgvEncrypt.CurrentCellChanged += new System.EventHandler(this.dgv_CurrentCellChanged);
            this.dgvEncrypt.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvEncrypt_EditingControlShowing);
            this.dgvEncrypt.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseWheel);
            // 
            // dgvFactSystem
            // 
            this.dgvFactSystem.AllowUserToAddRows = false;
            this.dgvFactSystem.AllowUserToDeleteRows = false;
            this.dgvFactSystem.Columns.Add("Column0", "Value");
            this.dgvFactSystem.Columns[0].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvFactSystem.Columns[0].Width = 300;
            this.dgvFactSystem.Location = new System.Drawing.Point(10, 124);
            this.dgvFactSystem.Name = "dgvFactSystem";
            this.dgvFactSystem.RowHeadersWidth = 240;
            this.dgvFactSystem.Size = new System.Drawing.Size(960, 480);
            this.dgvFactSystem.Visible = false;
            this.dgvFactSystem.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgvFactSystem.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvFactSystem_CellValidating);
            this.dgvFactSystem.CurrentCellChanged += new System.EventHandler(this.dgv_CurrentCellChanged);
            this.dgvFactSystem.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvFactSystem_EditingControlShowing);
            this.dgvFactSystem.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseWheel);
            // 
            // dgvFactMotor
            // 
            this.dgvFactMotor.AllowUserToAddRows = false;
            this.dgvFactMotor.AllowUserToDeleteRows = false;
            this.dgvFactMotor.Columns.Add("Column0", "Value");
            this.dgvFactMotor.Columns[0].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvFactMotor.Columns[0].Width = 300;
            this.dgvFactMotor.Location = new System.Drawing.Point(10, 124);
            this.dgvFactMotor.Name = "dgvFactMotor";
            this.dgvFactMotor.RowHeadersWidth = 240;
            this.dgvFactMotor.Size = new System.Drawing.Size(960, 480);
            this.dgvFactMotor.Visible = false;
            this.dgvFactMotor.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgvFactMotor.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvFactMotor_CellValidating);
            this.dgvFactMotor.CurrentCellChanged += new System.EventHandler(this.dgv_CurrentCellChanged);
            this.dgvFactMotor.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvFactMotor_EditingControlShowing);
            this.dgvFactMotor.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseWheel);
            // 
            // dgvFactMotorDis
            // 
            this.dgvFactMotorDis.AllowUserToAddRows = false;
            this.dgvFactMotorDis.AllowUserToDeleteRows = false;
            this.dgvFactMotorDis.Columns.Add("Column0", "Value");
            this.dgvFactMotorDis.Columns[0].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvFactMotorDis.Columns[0].Width = 300;
            this.dgvFactMotorDis.Location = new System.Drawing.Point(10, 124);
            this.dgvFactMotorDis.Name = "dgvFactMotorDis";
            this.dgvFactMotorDis.RowHeadersWidth = 240;
            this.dgvFactMotorDis.Size = new System.Drawing.Size(960, 480);
            this.dgvFactMotorDis.Visible = false;
            this.dgvFactMotorDis.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgvFactMotorDis.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvFactMotorDis_CellValidating);
            this.dgvFactMotorDis.CurrentCellChanged += new System.EventHandler(this.dgv_CurrentCellChanged);
            this.dgvFactMotorDis.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvFactMotorDis_EditingControlShowing);
            this.dgvFactMotorDis.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseWheel);
            // 
            // dgvFactCamera
            // 
            this.dgvFactCamera.AllowUserToAddRows = false;
            this.dgvFactCamera.AllowUserToDeleteRows = false;
            this.dgvFactCamera.Columns.Add("Column0", "Value");
            this.dgvFactCamera.Columns[0].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvFactCamera.Columns[0].Width = 300;
            this.dgvFactCamera.Location = new System.Drawing.Point(10, 124);
            this.dgvFactCamera.Name = "dgvFactCamera";
            this.dgvFactCamera.RowHeadersWidth = 240;
            this.dgvFactCamera.Size = new System.Drawing.Size(960, 480);
            this.dgvFactCamera.Visible = false;
            this.dgvFactCamera.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgvFactCamera.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvFactCamera_CellValidating);
            this.dgvFactCamera.CurrentCellChanged += new System.EventHandler(this.dgv_CurrentCellChanged);
            this.dgvFactCamera.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvFactCamera_EditingControlShowing);
            this.dgvFactCamera.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseWheel);
            // 
            // dgvSpOption
            // 
            this.dgvSpOption.AllowUserToAddRows = false;
            this.dgvSpOption.AllowUserToDeleteRows = false;
            this.dgvSpOption.Columns.Add("Column0", "Value");
            this.dgvSpOption.Columns[0].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvSpOption.Columns[0].Width = 300;
            this.dgvSpOption.Location = new System.Drawing.Point(10, 124);
            this.dgvSpOption.Name = "dgvSpOption";
            this.dgvSpOption.RowHeadersWidth = 240;
            this.dgvSpOption.Size = new System.Drawing.Size(960, 480);
            this.dgvSpOption.Visible = false;
            this.dgvSpOption.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgvSpOption.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvSpOption_CellValidating);
            this.dgvSpOption.CurrentCellChanged += new System.EventHandler(this.dgv_CurrentCellChanged);
            this.dgvSpOption.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvSpOption_EditingControlShowing);
            this.dgvSpOption.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseWheel);
            // 
            // dgvMachine
            // 
            this.dgvMachine.AllowUserToAddRows = false;
            this.dgvMachine.AllowUserToDeleteRows = false;
            this.dgvMachine.Columns.Add("Column0", "Value");
            this.dgvMachine.Columns[0].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dgvMachine.Columns[0].Width = 300;
            this.dgvMachine.Location = new System.Drawing.Point(10, 124);
            this.dgvMachine.Name = "dgvMachine";
            this.dgvMachine.RowHeadersWidth = 240;
            this.dgvMachine.Size = new System.Drawing.Size(960, 480);
            this.dgvMachine.Visible = false;
            this.dgvMachine.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgvMachine.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMachine_CellValidated);
            this.dgvMachine.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvMachine_CellValidating);
            this.dgvMachine.CurrentCellChanged += new System.EventHandler(this.dgv_CurrentCellChanged);
            this.dgvMachine.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvMachine_EditingControlShowing);
            this.dgvMachine.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseWheel);
            // 
            // dgvSpTemp
            // 
            this.dgvSpTemp.AllowUserToAddRows = false;
            this.dgvSpTemp.AllowUserToDeleteRows = false;
            for (int i = 0; i < SP_TEMP_MAX_COL; i++)
            {
                this.dgvSpTemp.Columns.Add("Column" + i, (i + 1).ToString());
                this.dgvSpTemp.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvSpTemp.Location = new System.Drawing.Point(10, 124);
            this.dgvSpTemp.Name = "dgvSpTemp";
            this.dgvSpTemp.RowHeadersWidth = 240;
            this.dgvSpTemp.Size = new System.Drawing.Size(960, 480);
            this.dgvSpTemp.Visible = false;
            this.dgvSpTemp.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgvSpTemp.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvSpTemp_CellValidating);
            this.dgvSpTemp.CurrentCellChanged += new System.EventHandler(this.dgv_CurrentCellChanged);
            this.dgvSpTemp.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvSpTemp_EditingControlShowing);
            this.dgvSpTemp.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseWheel);
            // 
            // dgvHtTemp
            // 
            this.dgvHtTemp.AllowUserToAddRows = false;
            this.dgvHtTemp.AllowUserToDeleteRows = false;
            for (int i = 0; i < HT_TEMP_MAX_COL; i++)
            {
                this.dgvHtTemp.Columns.Add("Column" + i, (i + 1).ToString());
                this.dgvHtTemp.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            }
            this.dgvHtTemp.Location = new System.Drawing.Point(10, 124);
            this.dgvHtTemp.Name = "dgvHtTemp";
            this.dgvHtTemp.RowHeadersWidth = 240;
            this.dgvHtTemp.Size = new System.Drawing.Size(960, 480);
            this.dgvHtTemp.Visible = false;
            this.dgvHtTemp.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgv_CellBeginEdit);
            this.dgvHtTemp.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvHtTemp_CellValidating);
            this.dgvHtTemp.CurrentCellChanged += new System.EventHandler(this.dgv_CurrentCellChanged);
            this.dgvHtTemp.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvHtTemp_EditingControlShowing);
            this.dgvHtTemp.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.dgv_MouseWheel);
            // 
            // picBoxSpliceMode
            // 
            this.picBoxSpliceMode.Location = new System.Drawing.Point(10, 44);
            this.picBoxSpliceMode.Name = "picBoxSpliceMode";
            this.picBoxSpliceMode.Size = new System.Drawing.Size(64, 48);
            this.picBoxSpliceMode.Click += new System.EventHandler(this.picBoxSpliceMode_Click);
            this.picBoxSpliceMode.MouseEnter += new System.EventHandler(this.picBoxSpliceMode_MouseEnter);
            this.picBoxSpliceMode.MouseLeave += new System.EventHandler(this.picBoxSpliceMode_MouseLeave);
            // 
            // picBoxHeaterMode
            // 
            this.picBoxHeaterMode.Location = new System.Drawing.Point(82, 44);
            this.picBoxHeaterMode.Name = "picBoxHeaterMode";
            this.picBoxHeaterMode.Size = new System.Drawing.Size(64, 48);
            this.picBoxHeaterMode.Click += new System.EventHandler(this.picBoxHeaterMode_Click);
            this.picBoxHeaterMode.MouseEnter += new System.EventHandler(this.picBoxHeaterMode_MouseEnter);
            this.picBoxHeaterMode.MouseLeave += new System.EventHandler(this.picBoxHeaterMode_MouseLeave);
            // 
            // picBoxRecord
            // 
            this.picBoxRecord.Location = new System.Drawing.Point(154, 44);
            this.picBoxRecord.Name = "picBoxRecord";
            this.picBoxRecord.Size = new System.Drawing.Size(64, 48);
            this.picBoxRecord.Click += new System.EventHandler(this.picBoxRecord_Click);
            this.picBoxRecord.MouseEnter += new System.EventHandler(this.picBoxRecord_MouseEnter);
            this.picBoxRecord.MouseLeave += new System.EventHandler(this.picBoxRecord_MouseLeave);
            // 
            // picBoxParam
            // 
            this.picBoxParam.Location = new System.Drawing.Point(226, 44);
            this.picBoxParam.Name = "picBoxParam";
            this.picBoxParam.Size = new System.Drawing.Size(64, 48);
            this.picBoxParam.Click += new System.EventHandler(this.picBoxParam_Click);
            this.picBoxParam.MouseEnter += new System.EventHandler(this.picBoxParam_MouseEnter);
            this.picBoxParam.MouseLeave += new System.EventHandler(this.picBoxParam_MouseLeave);
            // 
            // picBoxSpliceTemp
            // 
            this.picBoxSpliceTemp.Location = new System.Drawing.Point(298, 44);
            this.picBoxSpliceTemp.Name = "picBoxSpliceTemp";
            this.picBoxSpliceTemp.Size = new System.Drawing.Size(64, 48);
            this.picBoxSpliceTemp.Click += new System.EventHandler(this.picBoxSpliceTemp_Click);
            this.picBoxSpliceTemp.MouseEnter += new System.EventHandler(this.picBoxSpliceTemp_MouseEnter);
            this.picBoxSpliceTemp.MouseLeave += new System.EventHandler(this.picBoxSpliceTemp_MouseLeave);
            // 
            // picBoxHeaterTemp
            // 
            this.picBoxHeaterTemp.Location = new System.Drawing.Point(370, 44);
            this.picBoxHeaterTemp.Name = "picBoxHeaterTemp";
            this.picBoxHeaterTemp.Size = new System.Drawing.Size(64, 48);
            this.picBoxHeaterTemp.Click += new System.EventHandler(this.picBoxHeaterTemp_Click);
            this.picBoxHeaterTemp.MouseEnter += new System.EventHandler(this.picBoxHeaterTemp_MouseEnter);
            this.picBoxHeaterTemp.MouseLeave += new System.EventHandler(this.picBoxHeaterTemp_MouseLeave);
            // 
            // picBoxCom
            // 
            this.picBoxCom.Location = new System.Drawing.Point(480, 44);
            this.picBoxCom.Name = "picBoxCom";
            this.picBoxCom.Size = new System.Drawing.Size(64, 48);
            this.picBoxCom.Click += new System.EventHandler(this.picBoxCom_Click);
            this.picBoxCom.MouseEnter += new System.EventHandler(this.picBoxCom_MouseEnter);
            this.picBoxCom.MouseLeave += new System.EventHandler(this.picBoxCom_MouseLeave);
            // 
            // picBoxRec
            // 
            this.picBoxRec.Location = new System.Drawing.Point(552, 44);
            this.picBoxRec.Name = "picBoxRec";
            this.picBoxRec.Size = new System.Drawing.Size(64, 48);
            this.picBoxRec.Click += new System.EventHandler(this.picBoxRec_Click);
            this.picBoxRec.MouseEnter += new System.EventHandler(this.picBoxRec_MouseEnter);
            this.picBoxRec.MouseLeave += new System.EventHandler(this.picBoxRec_MouseLeave);
            // 
            // picBoxSend
            // 
            this.picBoxSend.Enabled = false;
            this.picBoxSend.Location = new System.Drawing.Point(624, 44);
            this.picBoxSend.Name = "picBoxSend";
            this.picBoxSend.Size = new System.Drawing.Size(64, 48);
            this.picBoxSend.Click += new System.EventHandler(this.picBoxSend_Click);
            this.picBoxSend.MouseEnter += new System.EventHandler(this.picBoxSend_MouseEnter);
            this.picBoxSend.MouseLeave += new System.EventHandler(this.picBoxSend_MouseLeave);
            // 
            // picBoxOpen
            // 
            this.picBoxOpen.Location = new System.Drawing.Point(696, 44);
            this.picBoxOpen.Name = "picBoxOpen";
            this.picBoxOpen.Size = new System.Drawing.Size(64, 48);
            this.picBoxOpen.Click += new System.EventHandler(this.picBoxOpen_Click);
            this.picBoxOpen.MouseEnter += new System.EventHandler(this.picBoxOpen_MouseEnter);
            this.picBoxOpen.MouseLeave += new System.EventHandler(this.picBoxOpen_MouseLeave);
            // 
            // picBoxSave
            // 
            this.picBoxSave.Enabled = false;
            this.picBoxSave.Location = new System.Drawing.Point(768, 44);
            this.picBoxSave.Name = "picBoxSave";
            this.picBoxSave.Size = new System.Drawing.Size(64, 48);
            this.picBoxSave.Click += new System.EventHandler(this.picBoxSave_Click);
            this.picBoxSave.MouseEnter += new System.EventHandler(this.picBoxSave_MouseEnter);
            this.picBoxSave.MouseLeave += new System.EventHandler(this.picBoxSave_MouseLeave);
            // 
            // picBoxSaveRecord
            // 
            this.picBoxSaveRecord.Enabled = false;
            this.picBoxSaveRecord.Location = new System.Drawing.Point(840, 44);
            this.picBoxSaveRecord.Name = "picBoxSaveRecord";
            this.picBoxSaveRecord.Size = new System.Drawing.Size(64, 48);
            this.picBoxSaveRecord.Click += new System.EventHandler(this.picBoxSaveRecord_Click);
            this.picBoxSaveRecord.MouseEnter += new System.EventHandler(this.picBoxSaveRecord_MouseEnter);
            this.picBoxSaveRecord.MouseLeave += new System.EventHandler(this.picBoxSaveRecord_MouseLeave);
            // 
            // picBoxExit
            // 
            this.picBoxExit.Location = new System.Drawing.Point(912, 44);
            this.picBoxExit.Name = "picBoxExit";
            this.picBoxExit.Size = new System.Drawing.Size(64, 48);
            this.picBoxExit.Click += new System.EventHandler(this.picBoxExit_Click);
            this.picBoxExit.MouseEnter += new System.EventHandler(this.picBoxExit_MouseEnter);
            this.picBoxExit.MouseLeave += new System.EventHandler(this.picBoxExit_MouseLeave);
            // 
            // picBoxNew
            // 
            this.picBoxNew.Enabled = false;
            this.picBoxNew.Location = new System.Drawing.Point(10, 640);
            this.picBoxNew.Name = "picBoxNew";
            this.picBoxNew.Size = new System.Drawing.Size(64, 48);
            this.picBoxNew.Click += new System.EventHandler(this.picBoxNew_Click);
            this.picBoxNew.MouseEnter += new System.EventHandler(this.picBoxNew_MouseEnter);
            this.picBoxNew.MouseLeave += new System.EventHandler(this.picBoxNew_MouseLeave);
            // 
            // picBoxDel
            // 
            this.picBoxDel.Enabled = false;
            this.picBoxDel.Location = new System.Drawing.Point(82, 640);
            this.picBoxDel.Name = "picBoxDel";
            this.picBoxDel.Size = new System.Drawing.Size(64, 48);
            this.picBoxDel.Click += new System.EventHandler(this.picBoxDel_Click);
            this.picBoxDel.MouseEnter += new System.EventHandler(this.picBoxDel_MouseEnter);
            this.picBoxDel.MouseLeave += new System.EventHandler(this.picBoxDel_MouseLeave);
            // 
            // picBoxInit
            // 
            this.picBoxInit.Enabled = false;
            this.picBoxInit.Location = new System.Drawing.Point(154, 640);
            this.picBoxInit.Name = "picBoxInit";
            this.picBoxInit.Size = new System.Drawing.Size(64, 48);
            this.picBoxInit.Click += new System.EventHandler(this.picBoxInit_Click);
            this.picBoxInit.MouseEnter += new System.EventHandler(this.picBoxInit_MouseEnter);
            this.picBoxInit.MouseLeave += new System.EventHandler(this.picBoxInit_MouseLeave);
            // 
            // picBoxFlashPar
            // 
            this.picBoxFlashPar.Location = new System.Drawing.Point(226, 640);
            this.picBoxFlashPar.Name = "picBoxFlashPar";
            this.picBoxFlashPar.Size = new System.Drawing.Size(64, 48);
            this.picBoxFlashPar.Click += new System.EventHandler(this.picBoxFlashPar_Click);
            this.picBoxFlashPar.MouseEnter += new System.EventHandler(this.picBoxFlashPar_MouseEnter);
            this.picBoxFlashPar.MouseLeave += new System.EventHandler(this.picBoxFlashPar_MouseLeave);
            // 
            // picBoxChPwd
            // 
            this.picBoxChPwd.Location = new System.Drawing.Point(298, 640);
            this.picBoxChPwd.Name = "picBoxChPwd";
            this.picBoxChPwd.Size = new System.Drawing.Size(64, 48);
            this.picBoxChPwd.Click += new System.EventHandler(this.picBoxChPwd_Click);
            this.picBoxChPwd.MouseEnter += new System.EventHandler(this.picBoxChPwd_MouseEnter);
            this.picBoxChPwd.MouseLeave += new System.EventHandler(this.picBoxChPwd_MouseLeave);
            // 
            // pictureUnlock
            // 
            this.pictureUnlock.Location = new System.Drawing.Point(370, 640);
            this.pictureUnlock.Name = "pictureUnlock";
            this.pictureUnlock.Size = new System.Drawing.Size(64, 48);
            this.pictureUnlock.Click += new System.EventHandler(this.pictureUnlock_Click);
            // 
            // picBoxSetLang
            // 
            this.picBoxSetLang.Location = new System.Drawing.Point(442, 640);
            this.picBoxSetLang.Name = "picBoxSetLang";
            this.picBoxSetLang.Size = new System.Drawing.Size(64, 48);
            this.picBoxSetLang.Click += new System.EventHandler(this.picBoxSetLang_Click);
            this.picBoxSetLang.MouseEnter += new System.EventHandler(this.picBoxSetLang_MouseEnter);
            this.picBoxSetLang.MouseLeave += new System.EventHandler(this.picBoxSetLang_MouseLeave);
            // 
            // picBoxSetDate
            // 
            this.picBoxSetDate.Location = new System.Drawing.Point(514, 640);
            this.picBoxSetDate.Name = "picBoxSetDate";
            this.picBoxSetDate.Size = new System.Drawing.Size(64, 48);
            this.picBoxSetDate.MouseEnter += new System.EventHandler(this.picBoxSetDate_MouseEnter);
            this.picBoxSetDate.MouseLeave += new System.EventHandler(this.picBoxSetDate_MouseLeave);
            // 
            // picBoxMinimize
            // 
            this.picBoxMinimize.Location = new System.Drawing.Point(956, 8);
            this.picBoxMinimize.Name = "picBoxMinimize";
            this.picBoxMinimize.Size = new System.Drawing.Size(24, 24);
            this.picBoxMinimize.Click += new System.EventHandler(this.picBoxMinimize_Click);
            this.picBoxMinimize.MouseEnter += new System.EventHandler(this.picBoxMinimize_MouseEnter);
            this.picBoxMinimize.MouseLeave += new System.EventHandler(this.picBoxMinimize_MouseLeave);
            // 
            // picBoxClose
            // 
            this.picBoxClose.Location = new System.Drawing.Point(988, 8);
            this.picBoxClose.Name = "picBoxClose";
            this.picBoxClose.Size = new System.Drawing.Size(24, 24);
            this.picBoxClose.Click += new System.EventHandler(this.picBoxClose_Click);
            this.picBoxClose.MouseEnter += new System.EventHandler(this.picBoxClose_MouseEnter);
            this.picBoxClose.MouseLeave += new System.EventHandler(this.picBoxClose_MouseLeave);
            // 
            // picBoxUp
            // 
            this.picBoxUp.Location = new System.Drawing.Point(976, 124);
            this.picBoxUp.Name = "picBoxUp";
            this.picBoxUp.Size = new System.Drawing.Size(20, 20);
            this.picBoxUp.Click += new System.EventHandler(this.picBoxUp_Click);
            // 
            // picBoxDown
            // 
            this.picBoxDown.Location = new System.Drawing.Point(976, 584);
            this.picBoxDown.Name = "picBoxDown";
            this.picBoxDown.Size = new System.Drawing.Size(20, 20);
            this.picBoxDown.Click += new System.EventHandler(this.picBoxDown_Click);
            // 
            // picBoxLeft
            // 
            this.picBoxLeft.Location = new System.Drawing.Point(10, 610);
            this.picBoxLeft.Name = "picBoxLeft";
            this.picBoxLeft.Size = new System.Drawing.Size(20, 20);
            this.picBoxLeft.Click += new System.EventHandler(this.picBoxLeft_Click);
            // 
            // picBoxRight
            // 
            this.picBoxRight.Location = new System.Drawing.Point(950, 610);
            this.picBoxRight.Name = "picBoxRight";
            this.picBoxRight.Size = new System.Drawing.Size(20, 20);
            this.picBoxRight.Click += new System.EventHandler(this.picBoxRight_Click);
            // 
            // VpanelScroll
            // 
            this.VpanelScroll.Controls.Add(this.picBoxVPoint);
            this.VpanelScroll.Location = new System.Drawing.Point(975, 146);
            this.VpanelScroll.Name = "VpanelScroll";
            this.VpanelScroll.Size = new System.Drawing.Size(22, 436);
            // 
            // picBoxVPoint
            // 
            this.picBoxVPoint.Location = new System.Drawing.Point(2, 2);
            this.picBoxVPoint.Name = "picBoxVPoint";
            this.picBoxVPoint.Size = new System.Drawing.Size(18, 24);
            this.picBoxVPoint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picBoxVPoint_MouseDown);
            this.picBoxVPoint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picBoxVPoint_MouseMove);
            this.picBoxVPoint.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picBoxVPoint_MouseUp);
            // 
            // HpanelScroll
            // 
            this.HpanelScroll.Controls.Add(this.picBoxHPoint);
            this.HpanelScroll.Location = new System.Drawing.Point(32, 609);
            this.HpanelScroll.Name = "HpanelScroll";
            this.HpanelScroll.Size = new System.Drawing.Size(916, 22);
            // 
            // picBoxHPoint
            // 
            this.picBoxHPoint.Location = new System.Drawing.Point(2, 2);
            this.picBoxHPoint.Name = "picBoxHPoint";
            this.picBoxHPoint.Size = new System.Drawing.Size(24, 18);
            this.picBoxHPoint.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picBoxHPoint_MouseDown);
            this.picBoxHPoint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picBoxHPoint_MouseMove);
            this.picBoxHPoint.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picBoxHPoint_MouseUp);
            // 
            // picBoxprgsBar
            // 
            this.picBoxprgsBar.Location = new System.Drawing.Point(640, 656);
            this.picBoxprgsBar.Name = "picBoxprgsBar";
            this.picBoxprgsBar.Size = new System.Drawing.Size(300, 16);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(640, 656);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(300, 16);
            this.progressBar.Visible = false;
            // 
            // labUserInfo
            // 
            this.labUserInfo.Location = new System.Drawing.Point(10, 100);
            this.labUserInfo.Name = "labUserInfo";
            this.labUserInfo.Size = new System.Drawing.Size(116, 20);
            this.labUserInfo.Text = "User Info";
            this.labUserInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labUserInfo.Visible = false;
            this.labUserInfo.Click += new System.EventHandler(this.labUserInfo_Click);
            // 
            // labEncrypt
            // 
            this.labEncrypt.Location = new System.Drawing.Point(130, 100);
            this.labEncrypt.Name = "labEncrypt";
            this.labEncrypt.Size = new System.Drawing.Size(116, 20);
            this.labEncrypt.Text = "Encrypt";
            this.labEncrypt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labEncrypt.Visible = false;
            this.labEncrypt.Click += new System.EventHandler(this.labEncrypt_Click);
            // 
            // labFactSystem
            // 
            this.labFactSystem.Location = new System.Drawing.Point(250, 100);
            this.labFactSystem.Name = "labFactSystem";
            this.labFactSystem.Size = new System.Drawing.Size(116, 20);
            this.labFactSystem.Text = "Factory System";
            this.labFactSystem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labFactSystem.Visible = false;
            this.labFactSystem.Click += new System.EventHandler(this.labFactSystem_Click);
            // 
            // labFactMotor
            // 
            this.labFactMotor.Location = new System.Drawing.Point(370, 100);
            this.labFactMotor.Name = "labFactMotor";
            this.labFactMotor.Size = new System.Drawing.Size(116, 20);
            this.labFactMotor.Text = "Factory Motor";
            this.labFactMotor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labFactMotor.Visible = false;
            this.labFactMotor.Click += new System.EventHandler(this.labFactMotor_Click);
            // 
            // labFactMotorDis
            // 
            this.labFactMotorDis.Location = new System.Drawing.Point(490, 100);
            this.labFactMotorDis.Name = "labFactMotorDis";
            this.labFactMotorDis.Size = new System.Drawing.Size(116, 20);
            this.labFactMotorDis.Text = "Factory Motor Dis";
            this.labFactMotorDis.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labFactMotorDis.Visible = false;
            this.labFactMotorDis.Click += new System.EventHandler(this.labFactMotorDis_Click);
            // 
            // labFactCamera
            // 
            this.labFactCamera.Location = new System.Drawing.Point(610, 100);
            this.labFactCamera.Name = "labFactCamera";
            this.labFactCamera.Size = new System.Drawing.Size(116, 20);
            this.labFactCamera.Text = "Factory Camera";
            this.labFactCamera.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labFactCamera.Visible = false;
            this.labFactCamera.Click += new System.EventHandler(this.labFactCamera_Click);
            // 
            // labSpOption
            // 
            this.labSpOption.Location = new System.Drawing.Point(730, 100);
            this.labSpOption.Name = "labSpOption";
            this.labSpOption.Size = new System.Drawing.Size(116, 20);
            this.labSpOption.Text = "Splice Option";
            this.labSpOption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labSpOption.Visible = false;
            this.labSpOption.Click += new System.EventHandler(this.labSpOption_Click);
            // 
            // labMachine
            // 
            this.labMachine.Location = new System.Drawing.Point(850, 100);
            this.labMachine.Name = "labMachine";
            this.labMachine.Size = new System.Drawing.Size(116, 20);
            this.labMachine.Text = "Machine";
            this.labMachine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labMachine.Visible = false;
            this.labMachine.Click += new System.EventHandler(this.labMachine_Click);
            // 
            // labCOM
            // 
            this.labCOM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(120)))), ((int)(((byte)(40)))));
            this.labCOM.Location = new System.Drawing.Point(490, 60);
            this.labCOM.Name = "labCOM";
            this.labCOM.Size = new System.Drawing.Size(44, 16);
            this.labCOM.Text = "COM";
            this.labCOM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labCOM.Click += new System.EventHandler(this.labCOM_Click);
            this.labCOM.MouseEnter += new System.EventHandler(this.labCOM_MouseEnter);
            this.labCOM.MouseLeave += new System.EventHandler(this.labCOM_MouseLeave);
            // 
            // labMainBoard
            // 
            this.labMainBoard.AutoSize = true;
            this.labMainBoard.Location = new System.Drawing.Point(560, 14);
            this.labMainBoard.Name = "labMainBoard";
            this.labMainBoard.Size = new System.Drawing.Size(65, 12);
            this.labMainBoard.Text = "Main Board";
            this.labMainBoard.Visible = false;
            // 
            // tbMainBoard
            // 
            this.tbMainBoard.Location = new System.Drawing.Point(640, 10);
            this.tbMainBoard.MaxLength = 9;
            this.tbMainBoard.Name = "tbMainBoard";
            this.tbMainBoard.Size = new System.Drawing.Size(120, 21);
            this.tbMainBoard.Visible = false;
            this.tbMainBoard.TextChanged += new System.EventHandler(this.tbMainBoard_TextChanged);
            // 
            // cmb_SpMode
            // 
            this.cmb_SpMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_SpMode.FormattingEnabled = true;
            this.cmb_SpMode.Location = new System.Drawing.Point(10, 124);
            this.cmb_SpMode.Name = "cmb_SpMode";
            this.cmb_SpMode.Size = new System.Drawing.Size(100, 20);
            this.cmb_SpMode.Visible = false;
            this.cmb_SpMode.SelectionChangeCommitted += new System.EventHandler(this.cmb_SpMode_SelectionChangeCommitted);
            // 
            // btnLanguage
            // 
            this.btnLanguage.Location = new System.Drawing.Point(10, 124);
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.Size = new System.Drawing.Size(100, 20);
            this.btnLanguage.UseVisualStyleBackColor = true;
            this.btnLanguage.Visible = false;
            this.btnLanguage.Click += new System.EventHandler(this.btnLanguages_Click);
            // 
            // DatePicker
            // 
            this.DatePicker.Location = new System.Drawing.Point(10, 124);
            this.DatePicker.Name = "DatePicker";
            this.DatePicker.Size = new System.Drawing.Size(200, 21);
            this.DatePicker.Visible = false;
            this.DatePicker.ValueChanged += new System.EventHandler(this.DatePicker_ValueChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(117, 92);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(116, 22);
            this.toolStripMenuItem1.Text = "Add";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(116, 22);
            this.toolStripMenuItem2.Text = "Delete";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(116, 22);
            this.toolStripMenuItem3.Text = "Copy";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Enabled = false;
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(116, 22);
            this.toolStripMenuItem4.Text = "Paste";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "par";
            this.openFileDialog.Filter = "Data File(*.par)|*.par";
            // 
            // serialPort
            // 
            this.serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort_DataReceived);
            // 
            // frmMainWELSALOR
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(110)))), ((int)(((byte)(150)))));
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.labCOM);
            this.Controls.Add(this.cmb_SpMode);
            this.Controls.Add(this.btnLanguage);
            this.Controls.Add(this.DatePicker);
            this.Controls.Add(this.picBoxSpliceMode);
            this.Controls.Add(this.picBoxHeaterMode);
            this.Controls.Add(this.picBoxRecord);
            this.Controls.Add(this.picBoxParam);
            this.Controls.Add(this.picBoxSpliceTemp);
            this.Controls.Add(this.picBoxHeaterTemp);
            this.Controls.Add(this.picBoxCom);
            this.Controls.Add(this.picBoxRec);
            this.Controls.Add(this.picBoxSend);
            this.Controls.Add(this.picBoxOpen);
            this.Controls.Add(this.picBoxSave);
            this.Controls.Add(this.picBoxSaveRecord);
            this.Controls.Add(this.picBoxExit);
            this.Controls.Add(this.picBoxNew);
            this.Controls.Add(this.picBoxDel);
            this.Controls.Add(this.picBoxInit);
            this.Controls.Add(this.picBoxFlashPar);
            this.Controls.Add(this.picBoxChPwd);
            this.Controls.Add(this.pictureUnlock);
            this.Controls.Add(this.picBoxSetLang);
            this.Controls.Add(this.picBoxSetDate);
            this.Controls.Add(this.picBoxMinimize);
            this.Controls.Add(this.picBoxClose);
            this.Controls.Add(this.picBoxUp);
            this.Controls.Add(this.picBoxDown);
            this.Controls.Add(this.picBoxLeft);
            this.Controls.Add(this.picBoxRight);
            this.Controls.Add(this.VpanelScroll);
            this.Controls.Add(this.HpanelScroll);
            this.Controls.Add(this.picBoxprgsBar);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.labUserInfo);
            this.Controls.Add(this.labEncrypt);
            this.Controls.Add(this.labFactSystem);
            this.Controls.Add(this.labFactMotor);
            this.Controls.Add(this.labFactMotorDis);
            this.Controls.Add(this.labFactCamera);
            this.Controls.Add(this.labSpOption);
            this.Controls.Add(this.labMachine);
            this.Controls.Add(this.labMainBoard);
            this.Controls.Add(this.tbMainBoard);
            this.Controls.Add(this.dgvSpMode);
            this.Controls.Add(this.dgvHtMode);
            this.Controls.Add(this.dgvRecord);
            this.Controls.Add(this.dgvUserInfo);
            this.Controls.Add(this.dgvEncrypt);
            this.Controls.Add(this.dgvFactSystem);
            this.Controls.Add(this.dgvFactMotor);
            this.Controls.Add(this.dgvFactMotorDis);
            this.Controls.Add(this.dgvFactCamera);
            this.Controls.Add(this.dgvSpOption);
            this.Controls.Add(this.dgvMachine);
            this.Controls.Add(this.dgvSpTemp);
            this.Controls.Add(this.dgvHtTemp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmMainWELSALOR";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WELSALOR";
            this.Load += new System.EventHandler(this.frmMainWELTADOR_Load);
            this.VpanelScroll.ResumeLayout(false);
            this.HpanelScroll.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView dgvSpMode;
        private System.Windows.Forms.DataGridView dgvHtMode;
        private System.Windows.Forms.DataGridView dgvRecord;
        private System.Windows.Forms.DataGridView dgvUserInfo;
        private System.Windows.Forms.DataGridView dgvEncrypt;
        private System.Windows.Forms.DataGridView dgvFactSystem;
        private System.Windows.Forms.DataGridView dgvFactMotor;
        private System.Windows.Forms.DataGridView dgvFactMotorDis;
        private System.Windows.Forms.DataGridView dgvFactCamera;
        private System.Windows.Forms.DataGridView dgvSpOption;
        private System.Windows.Forms.DataGridView dgvMachine;
        private System.Windows.Forms.DataGridView dgvSpTemp;
        private System.Windows.Forms.DataGridView dgvHtTemp;
        private System.Windows.Forms.PictureBox picBoxSpliceMode;
        private System.Windows.Forms.PictureBox picBoxHeaterMode;
        private System.Windows.Forms.PictureBox picBoxRecord;
        private System.Windows.Forms.PictureBox picBoxParam;
        private System.Windows.Forms.PictureBox picBoxSpliceTemp;
        private System.Windows.Forms.PictureBox picBoxHeaterTemp;
        private System.Windows.Forms.PictureBox picBoxCom;
        private System.Windows.Forms.PictureBox picBoxRec;
        private System.Windows.Forms.PictureBox picBoxSend;
        private System.Windows.Forms.PictureBox picBoxOpen;
        private System.Windows.Forms.PictureBox picBoxSave;
        private System.Windows.Forms.PictureBox picBoxSaveRecord;
        private System.Windows.Forms.PictureBox picBoxExit;
        private System.Windows.Forms.PictureBox picBoxNew;
        private System.Windows.Forms.PictureBox picBoxDel;
        private System.Windows.Forms.PictureBox picBoxInit;
        private System.Windows.Forms.PictureBox picBoxFlashPar;
        private System.Windows.Forms.PictureBox picBoxChPwd;
        private System.Windows.Forms.PictureBox pictureUnlock;
        private System.Windows.Forms.PictureBox picBoxSetLang;
        private System.Windows.Forms.PictureBox picBoxSetDate;
        private System.Windows.Forms.PictureBox picBoxMinimize;
        private System.Windows.Forms.PictureBox picBoxClose;
        private System.Windows.Forms.PictureBox picBoxUp;
        private System.Windows.Forms.PictureBox picBoxDown;
        private System.Windows.Forms.PictureBox picBoxLeft;
        private System.Windows.Forms.PictureBox picBoxRight;
        private System.Windows.Forms.Panel VpanelScroll;
        private System.Windows.Forms.PictureBox picBoxVPoint;
        private System.Windows.Forms.Panel HpanelScroll;
        private System.Windows.Forms.PictureBox picBoxHPoint;
        private System.Windows.Forms.PictureBox picBoxprgsBar;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label labUserInfo;
        private System.Windows.Forms.Label labEncrypt;
        private System.Windows.Forms.Label labFactSystem;
        private System.Windows.Forms.Label labFactMotor;
        private System.Windows.Forms.Label labFactMotorDis;
        private System.Windows.Forms.Label labFactCamera;
        private System.Windows.Forms.Label labSpOption;
        private System.Windows.Forms.Label labMachine;
        private System.Windows.Forms.Label labCOM;
        private System.Windows.Forms.Label labMainBoard;
        private System.Windows.Forms.TextBox tbMainBoard;
        private System.Windows.Forms.ComboBox cmb_SpMode;
        private System.Windows.Forms.Button btnLanguage;
        private System.Windows.Forms.DateTimePicker DatePicker;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.IO.Ports.SerialPort serialPort;

        private int CheckHtTempGrid(DataGridView Grid, ParameterModule p)
        {
            int n = 0;
            int i, j, k;
            int[] ibits = new int[1];
            string strTem;
            byte[] Temp;

            tabStruct[] tab = HtTemp_Table;
            for (i = 0; i < HT_TEMP_MAX_COL; i++)
            {
                if (pmSave.HeaterTemp[i].bModeDefine != 0)
                {
                    try
                    {
                        BitArray tmpBit = new BitArray(32, false);
                        for (j = 0; j < Grid.Rows.Count; j++)
                        {
                            strTem = Grid.Rows[j].Cells[i].Value.ToString();
                            switch (tab[j].strFlag)
                            {

                                #region HeaterTemp
                                case "EditTemplateName":
                                    k = 0; while (k < str_Enable.Length) { if (strTem == str_Enable[k]) { ibits[0] = k; BitArray b = new BitArray(ibits); tmpBit.Set(0, b.Get(0)); break; } k++; }
                                    break;
                                case "EditModeName":
                                    k = 0; while (k < str_Enable.Length) { if (strTem == str_Enable[k]) { ibits[0] = k; BitArray b = new BitArray(ibits); tmpBit.Set(1, b.Get(0)); break; } k++; }
                                    break;
                                case "EditModeNote":
                                    k = 0; while (k < str_Enable.Length) { if (strTem == str_Enable[k]) { ibits[0] = k; BitArray b = new BitArray(ibits); tmpBit.Set(2, b.Get(0)); break; } k++; }
                                    tmpBit.CopyTo(ibits, 0);
                                    pmSave.HeaterTemp[i].propModeProp.Data = Convert.ToUInt32(ibits[0].ToString());
                                    break;
                                case "ModeIndex":
                                    pmSave.HeaterTemp[i].bModeIndex = Convert.ToByte(strTem);
                                    break;
                                case "ModeLock":
                                    k = 0; while (k < str_OnOff.Length) { if (strTem == str_OnOff[k]) { pmSave.HeaterTemp[i].bModeLock = (byte)k; break; } k++; }
                                    break;
                                case "ModeDefine":
                                    k = 0; while (k < str_OnOff.Length) { if (strTem == str_OnOff[k]) { pmSave.HeaterTemp[i].bModeDefine = (byte)k; break; } k++; }
                                    break;
                                case "ModeActive":
                                    k = 0; while (k < str_OnOff.Length) { if (strTem == str_OnOff[k]) { pmSave.HeaterTemp[i].bModeActive = (byte)k; break; } k++; }
                                    break;
                                case "TemplateIndex":
                                    pmSave.HeaterTemp[i].bTemplateIndex = Convert.ToByte(strTem);
                                    break;
                                case "HeaterContrl":
                                    k = 0; while (k < str_ShortLong.Length) { if (strTem == str_ShortLong[k]) { pmSave.HeaterTemp[i].bHeaterContrl = (byte)(k + 2); break; } k++; }
                                    break;
                                case "HeaterTemperature":
                                    pmSave.HeaterTemp[i].wHeaterTemp = Convert.ToUInt16(strTem);
                                    break;
                                case "HeaterTime":
                                    pmSave.HeaterTemp[i].wHeaterTime = Convert.ToUInt16(strTem);
                                    break;
                                case "CoolingTime":
                                    pmSave.HeaterTemp[i].wCoolingTime = Convert.ToUInt16(strTem);
                                    break;
                                case "Template":
                                    Temp = new byte[8];
                                    if (strTem.Length < 8)
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(strTem), 0, Temp, 0, strTem.Length);
                                    }
                                    else
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(strTem), 0, Temp, 0, 7);
                                    }
                                    Array.Copy(Temp, 0, pmSave.HeaterTemp[i].TemplateName, 0, 8);
                                    break;
                                case "Name":
                                    Temp = new byte[8];
                                    if (strTem.Length < 8)
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(strTem), 0, Temp, 0, strTem.Length);
                                    }
                                    else
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(strTem), 0, Temp, 0, 7);
                                    }
                                    Array.Copy(Temp, 0, pmSave.HeaterTemp[i].ModeName, 0, 8);
                                    break;
                                case "Note":
                                    Temp = new byte[16];
                                    if (strTem.Length < 16)
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(strTem), 0, Temp, 0, strTem.Length);
                                    }
                                    else
                                    {
                                        Array.Copy(Encoding.Default.GetBytes(strTem), 0, Temp, 0, 15);
                                    }
                                    Array.Copy(Temp, 0, pmSave.HeaterTemp[i].ModeNote, 0, 16);
                                    break;
                                case "Reserved[0]":
                                    pmSave.HeaterTemp[i].Reserved[0] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[1]":
                                    pmSave.HeaterTemp[i].Reserved[1] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[2]":
                                    pmSave.HeaterTemp[i].Reserved[2] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[3]":
                                    pmSave.HeaterTemp[i].Reserved[3] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[4]":
                                    pmSave.HeaterTemp[i].Reserved[4] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[5]":
                                    pmSave.HeaterTemp[i].Reserved[5] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[6]":
                                    pmSave.HeaterTemp[i].Reserved[6] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[7]":
                                    pmSave.HeaterTemp[i].Reserved[7] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[8]":
                                    pmSave.HeaterTemp[i].Reserved[8] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[9]":
                                    pmSave.HeaterTemp[i].Reserved[9] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[10]":
                                    pmSave.HeaterTemp[i].Reserved[10] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[11]":
                                    pmSave.HeaterTemp[i].Reserved[11] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[12]":
                                    pmSave.HeaterTemp[i].Reserved[12] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[13]":
                                    pmSave.HeaterTemp[i].Reserved[13] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[14]":
                                    pmSave.HeaterTemp[i].Reserved[14] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[15]":
                                    pmSave.HeaterTemp[i].Reserved[15] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[16]":
                                    pmSave.HeaterTemp[i].Reserved[16] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[17]":
                                    pmSave.HeaterTemp[i].Reserved[17] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[18]":
                                    pmSave.HeaterTemp[i].Reserved[18] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[19]":
                                    pmSave.HeaterTemp[i].Reserved[19] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[20]":
                                    pmSave.HeaterTemp[i].Reserved[20] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[21]":
                                    pmSave.HeaterTemp[i].Reserved[21] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[22]":
                                    pmSave.HeaterTemp[i].Reserved[22] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[23]":
                                    pmSave.HeaterTemp[i].Reserved[23] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[24]":
                                    pmSave.HeaterTemp[i].Reserved[24] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[25]":
                                    pmSave.HeaterTemp[i].Reserved[25] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[26]":
                                    pmSave.HeaterTemp[i].Reserved[26] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[27]":
                                    pmSave.HeaterTemp[i].Reserved[27] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[28]":
                                    pmSave.HeaterTemp[i].Reserved[28] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[29]":
                                    pmSave.HeaterTemp[i].Reserved[29] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[30]":
                                    pmSave.HeaterTemp[i].Reserved[30] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[31]":
                                    pmSave.HeaterTemp[i].Reserved[31] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[32]":
                                    pmSave.HeaterTemp[i].Reserved[32] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[33]":
                                    pmSave.HeaterTemp[i].Reserved[33] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[34]":
                                    pmSave.HeaterTemp[i].Reserved[34] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[35]":
                                    pmSave.HeaterTemp[i].Reserved[35] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[36]":
                                    pmSave.HeaterTemp[i].Reserved[36] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[37]":
                                    pmSave.HeaterTemp[i].Reserved[37] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[38]":
                                    pmSave.HeaterTemp[i].Reserved[38] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[39]":
                                    pmSave.HeaterTemp[i].Reserved[39] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[40]":
                                    pmSave.HeaterTemp[i].Reserved[40] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[41]":
                                    pmSave.HeaterTemp[i].Reserved[41] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[42]":
                                    pmSave.HeaterTemp[i].Reserved[42] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[43]":
                                    pmSave.HeaterTemp[i].Reserved[43] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[44]":
                                    pmSave.HeaterTemp[i].Reserved[44] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[45]":
                                    pmSave.HeaterTemp[i].Reserved[45] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[46]":
                                    pmSave.HeaterTemp[i].Reserved[46] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[47]":
                                    pmSave.HeaterTemp[i].Reserved[47] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[48]":
                                    pmSave.HeaterTemp[i].Reserved[48] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[49]":
                                    pmSave.HeaterTemp[i].Reserved[49] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[50]":
                                    pmSave.HeaterTemp[i].Reserved[50] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[51]":
                                    pmSave.HeaterTemp[i].Reserved[51] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[52]":
                                    pmSave.HeaterTemp[i].Reserved[52] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[53]":
                                    pmSave.HeaterTemp[i].Reserved[53] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[54]":
                                    pmSave.HeaterTemp[i].Reserved[54] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[55]":
                                    pmSave.HeaterTemp[i].Reserved[55] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[56]":
                                    pmSave.HeaterTemp[i].Reserved[56] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[57]":
                                    pmSave.HeaterTemp[i].Reserved[57] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[58]":
                                    pmSave.HeaterTemp[i].Reserved[58] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[59]":
                                    pmSave.HeaterTemp[i].Reserved[59] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[60]":
                                    pmSave.HeaterTemp[i].Reserved[60] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[61]":
                                    pmSave.HeaterTemp[i].Reserved[61] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[62]":
                                    pmSave.HeaterTemp[i].Reserved[62] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[63]":
                                    pmSave.HeaterTemp[i].Reserved[63] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[64]":
                                    pmSave.HeaterTemp[i].Reserved[64] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[65]":
                                    pmSave.HeaterTemp[i].Reserved[65] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[66]":
                                    pmSave.HeaterTemp[i].Reserved[66] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[67]":
                                    pmSave.HeaterTemp[i].Reserved[67] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[68]":
                                    pmSave.HeaterTemp[i].Reserved[68] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[69]":
                                    pmSave.HeaterTemp[i].Reserved[69] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[70]":
                                    pmSave.HeaterTemp[i].Reserved[70] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[71]":
                                    pmSave.HeaterTemp[i].Reserved[71] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[72]":
                                    pmSave.HeaterTemp[i].Reserved[72] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[73]":
                                    pmSave.HeaterTemp[i].Reserved[73] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[74]":
                                    pmSave.HeaterTemp[i].Reserved[74] = Convert.ToByte(strTem);
                                    break;
                                case "Reserved[75]":
                                    pmSave.HeaterTemp[i].Reserved[75] = Convert.ToByte(strTem);
                                    break;
                                default:
                                    break;
                                    #endregion
                            }
                        }
                    }
                    catch
                    {
                        ShowMsg("Input wrong, click to show the input range");
                        return -1;
                    }
                    try
                    {
                        byte[] pb = TALNEVO.BeltarixUtils.StructToBytes(pmSave.HeaterTemp[i]);
                        pmSave.HeaterTemp[i].DataCrc = crc32c(pb, 124);
                    }
                    catch
                    {
                        ShowMsg("Data validation error");
                        return -1;
                    }
                }
            }
            return n;
        }
        private int LoadRecordGrid(DataGridView rdGrid, StorageRecord[] rf, string langFile, bool bLoadData)
        {
            rdGrid.Rows.Clear();
            if (bLoadData)
            {
                FillRecordGrid(rdGrid, rf);
                if (rdGrid.RowCount <= 0)
                {
                    rdGrid.Rows.Add();
                }
            }
            return 0;
        }

        private int FillRecordGrid(DataGridView rdGrid, StorageRecord[] rf)
        {
            tabStruct[] tab = Record_Table;
            int n = 0;
            int m;
            int length = byteLength;
            int i = 0;
            while (i < length)
            {
                rdGrid.Rows.Add();
                for (m = 0; m < 21; m++)
                {
                    #region Record
                    switch (tab[m].strFlag)
                    {
                        case "RecordNumber":         //  No.
                            rdGrid.Rows[i].Cells[m].Value = (i + 1).ToString();
                            break;
                        case "SplicePlace":           //Splice Place
                            rdGrid.Rows[i].Cells[m].Value = Encoding.Default.GetString(rf[i].bSplicePlace);
                            break;
                        case "LossEstimate":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bLossValue / 100.0;
                            break;
                        case "CoreAngle":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bCoreAngle / 10.0;
                            break;
                        case "LeftAngle":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bLeftAngle / 10.0;
                            break;
                        case "RightAngle":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bRightAngle / 10.0;
                            break;
                        case "CladAxisOffset":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bCladOff / 10.0;
                            break;
                        case "CoreAxisOffset":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bCoreOff / 10.0;
                            break;
                        case "LossLimit":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bLossLimit / 100.0;
                            break;
                        case "CleaveAngleLimit":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bCleaveLimit / 10.0;
                            break;
                        case "GapPosition":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bKerfOff - 50;
                            break;
                        case "Gap":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bKerfGap;
                            break;
                        case "Overlap":
                            rdGrid.Rows[i].Cells[m].Value = rf[i].bKerfOverlap;
                            break;
                        case "FiberType":                 //  Fiber Type
                            rdGrid.Rows[i].Cells[m].Value = Encoding.Default.GetString(rf[i].ModeName);
                            break;
                        case "PreheatArcValue":            //Preheat Arc
                            rdGrid.Rows[i].Cells[m].Value = rf[i].arcPreheatArc.bIntensOff.ToString() + "%";
                            break;
                        case "PreheatArcTime":
                            if (rf[i].arcPreheatArc.bTimeUnit == 0)
                            {
                                rdGrid.Rows[i].Cells[m].Value = rf[i].arcPreheatArc.wTimeCount.ToString() + "ms";
                            }
                            else
                            {
                                rdGrid.Rows[i].Cells[m].Value = rf[i].arcPreheatArc.wTimeCount.ToString() + "s";
                            }
                            break;
                        case "FuseArcValue":                        //Fuse Arc
                            rdGrid.Rows[i].Cells[m].Value = rf[i].arcFuseArc.bIntensOff.ToString() + "%";
                            break;
                        case "FuseArcTime":
                            if (rf[i].arcFuseArc.bTimeUnit == 0)
                            {
                                rdGrid.Rows[i].Cells[m].Value = rf[i].arcFuseArc.wTimeCount.ToString() + "ms";
                            }
                            else
                            {
                                rdGrid.Rows[i].Cells[m].Value = rf[i].arcFuseArc.wTimeCount.ToString() + "s";
                            }
                            break;
                        case "SecondArcValue":                  //Second Arc
                            rdGrid.Rows[i].Cells[m].Value = rf[i].arcSecondArc.bIntensOff.ToString() + "%";
                            break;
                        case "SecondArcTime":
                            if (rf[i].arcSecondArc.bTimeUnit == 0)
                            {
                                rdGrid.Rows[i].Cells[m].Value = rf[i].arcSecondArc.wTimeCount.ToString() + "ms";
                            }
                            else
                            {
                                rdGrid.Rows[i].Cells[m].Value = rf[i].arcSecondArc.wTimeCount.ToString() + "s";
                            }
                            break;
                        case "SpliceDate":                 // Splice Date 
                            rdGrid.Rows[i].Cells[m].Value = rf[i].clkSpliceTime.YearNum.ToString() + "-" + rf[i].clkSpliceTime.MonthNum.ToString() + "-" + rf[i].clkSpliceTime.DayNum.ToString() + " " + rf[i].clkSpliceTime.HourNum.ToString() + ":" + rf[i].clkSpliceTime.MinuteNum.ToString();
                            break;
                    }
                    #endregion
                }
                i++;
            }
            return n;
        }

        private void AddGrid(DataGridView spGrid, DataGridView htGrid, DataGridView spTempGrid, DataGridView htTempGrid, ParameterModule p, int curGrid)
        {
            switch (curGrid)
            {
                case (int)curGridView.SpliceModeGrid:
                    AddSpliceModeGrid(spGrid, p);
                    break;
                case (int)curGridView.HeaterModeGrid:
                    AddHeaterModeGrid(htGrid, p);
                    break;
                case (int)MenuIndex.MENU_SPTEMP:
                    AddSpliceTempGrid(spTempGrid, p);
                    break;
                case (int)MenuIndex.MENU_HTTEMP:
                    AddHeaterTempGrid(htTempGrid, p);
                    break;
                default:
                    break;
            }
        }
        private void AddSpliceModeGrid(DataGridView Grid, ParameterModule p)
        {
            int i;
            for (i = 0; i < SP_MODE_MAX_COL; i++)
            {
                if (p.SpliceMode[i].bModeDefine == 0)
                {
                    p.SpliceMode[i] = (SPLICE)TALNEVO.BeltarixUtils.BytesToStruct(TALNEVO.BeltarixUtils.StructToBytes(p.SpliceTemp[0]), typeof(SPLICE));
                    break;
                }
            }
            if (i == SP_MODE_MAX_COL)
            {
                ShowMsg("Can not add any Splice Mode, full now!");
                return;
            }
            p.SpliceMode[i].bModeIndex = Convert.ToByte(i);
            p.SpliceMode[i].bModeLock = 0;
            FillSpModeCol(Grid, p, i);
        }
        private void AddHeaterModeGrid(DataGridView Grid, ParameterModule p)
        {
            int i;
            for (i = 0; i < HT_MODE_MAX_COL; i++)
            {
                if (p.HeaterMode[i].bModeDefine == 0)
                {
                    p.HeaterMode[i] = (HEATER)TALNEVO.BeltarixUtils.BytesToStruct(TALNEVO.BeltarixUtils.StructToBytes(p.HeaterTemp[0]), typeof(HEATER));
                    break;
                }
            }
            if (i == HT_MODE_MAX_COL)
            {
                ShowMsg("Can not add any Heater Mode, full now!");
                return;
            }
            p.HeaterMode[i].bModeIndex = Convert.ToByte(i);
            p.HeaterMode[i].bModeLock = 0;
            FillHtModeCol(Grid, p, i);
        }
        private void AddSpliceTempGrid(DataGridView Grid, ParameterModule p)
        {
            int i;
            for (i = 0; i < SP_TEMP_MAX_COL; i++)
            {
                if (p.SpliceTemp[i].bModeDefine == 0)
                {
                    p.SpliceTemp[i] = (SPLICE)TALNEVO.BeltarixUtils.BytesToStruct(TALNEVO.BeltarixUtils.StructToBytes(p.SpliceTemp[0]), typeof(SPLICE));
                    break;
                }
            }
            if (i == SP_TEMP_MAX_COL)
            {
                ShowMsg("Can not add any Splice Temp, full now!");
                return;
            }
            FillSpTempCol(Grid, p, i);
        }
        private void AddHeaterTempGrid(DataGridView Grid, ParameterModule p)
        {
            int i;
            for (i = 0; i < HT_TEMP_MAX_COL; i++)
            {
                if (p.HeaterTemp[i].bModeDefine == 0)
                {
                    p.HeaterTemp[i] = (HEATER)TALNEVO.BeltarixUtils.BytesToStruct(TALNEVO.BeltarixUtils.StructToBytes(p.HeaterTemp[0]), typeof(HEATER));
                    break;
                }
            }
            if (i == HT_TEMP_MAX_COL)
            {
                ShowMsg("Can not add any Heater Temp, full now!");
                return;
            }
            FillHtTempCol(Grid, p, i);
        }
        private void DelGrid(DataGridView spGrid, DataGridView htGrid, DataGridView spTempGrid, DataGridView htTempGrid, ParameterModule p, int curGrid)
        {
            switch (curGrid)
            {
                case (int)curGridView.SpliceModeGrid:
                    DelSpliceModeGrid(spGrid, p);
                    break;
                case (int)curGridView.HeaterModeGrid:
                    DelHeaterModeGrid(htGrid, p);
                    break;
                case (int)MenuIndex.MENU_SPTEMP:
                    DelSpliceTempGrid(spTempGrid, p);
                    break;
                case (int)MenuIndex.MENU_HTTEMP:
                    DelHeaterTempGrid(htTempGrid, p);
                    break;
                default:
                    break;
            }
            cmb_SpMode.Visible = false;
        }
        private void DelSpliceModeGrid(DataGridView Grid, ParameterModule p)
        {
            int i = Grid.CurrentCell.ColumnIndex;
            if (i >= 0 && i < SP_MODE_MAX_COL)
            {
                p.SpliceMode[i] = new SPLICE();
            }
            FillSpModeCol(Grid, p, i);
        }
        private void DelHeaterModeGrid(DataGridView Grid, ParameterModule p)
        {
            int i = Grid.CurrentCell.ColumnIndex;
            if (i >= 0 && i < HT_MODE_MAX_COL)
            {
                p.HeaterMode[i] = new HEATER();
            }
            FillHtModeCol(Grid, p, i);
        }
        private void DelSpliceTempGrid(DataGridView Grid, ParameterModule p)
        {
            int i = Grid.CurrentCell.ColumnIndex;
            if (i >= 0 && i < SP_TEMP_MAX_COL)
            {
                p.SpliceTemp[i] = new SPLICE();
            }
            FillSpTempCol(Grid, p, i);
        }
        private void DelHeaterTempGrid(DataGridView Grid, ParameterModule p)
        {
            int i = Grid.CurrentCell.ColumnIndex;
            if (i >= 0 && i < HT_TEMP_MAX_COL)
            {
                p.HeaterTemp[i] = new HEATER();
            }
            FillHtTempCol(Grid, p, i);
        }
    }
}
