using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WELSALOR
{
    /// <summary>
    /// The four image files of one picture button, in btnState order.
    /// </summary>
    public struct BitmapName
    {
        public string stateSmall;
        public string stateBig;
        public string stateFlash;
        public string stateDisnable;

        public BitmapName(string stateSmall, string stateBig, string stateFlash, string stateDisnable)
        {
            this.stateSmall = stateSmall;
            this.stateBig = stateBig;
            this.stateFlash = stateFlash;
            this.stateDisnable = stateDisnable;
        }
    }

    partial class frmMainWELSALOR
    {
        /// <summary>
        /// The image folder beside the executable, ending in a separator. Built with Path so that
        /// new Bitmap opens it under Mono as well as on Windows.
        /// </summary>
        private string strPath = Path.Combine(Application.StartupPath, "images") + Path.DirectorySeparatorChar;

        /// <summary>
        /// One entry per picture button, in btnList order (the index ChangeBtnFace takes). The
        /// COM button's faces are Btn2 and Btn2b, which its hover handlers load by name.
        /// </summary>
        private BitmapName[] bitmapNameTab =
        {
            new BitmapName("SpMode.bmp", "SpModeb.bmp", "SpModef.bmp", "SpModed.bmp"),
            new BitmapName("HtMode.bmp", "HtModeb.bmp", "HtModef.bmp", "HtModed.bmp"),
            new BitmapName("Record.bmp", "Recordb.bmp", "Recordf.bmp", "Recordd.bmp"),
            new BitmapName("Param.bmp", "Paramb.bmp", "Paramf.bmp", "Paramd.bmp"),
            new BitmapName("SpTemp.bmp", "SpTempb.bmp", "SpTempf.bmp", "SpTempd.bmp"),
            new BitmapName("HtTemp.bmp", "HtTempb.bmp", "HtTempf.bmp", "HtTempd.bmp"),
            new BitmapName("Btn2.bmp", "Btn2b.bmp", "Btn2f.bmp", "Btn2d.bmp"),
            new BitmapName("Save.bmp", "Saveb.bmp", "Savef.bmp", "Saved.bmp"),
            new BitmapName("SaveRd.bmp", "SaveRdb.bmp", "SaveRdf.bmp", "SaveRdd.bmp"),
            new BitmapName("Rec.bmp", "Recb.bmp", "Recf.bmp", "Recd.bmp"),
            new BitmapName("Send.bmp", "Sendb.bmp", "Sendf.bmp", "Sendd.bmp"),
            new BitmapName("Open.bmp", "Openb.bmp", "Openf.bmp", "Opend.bmp"),
            new BitmapName("Flash.bmp", "Flashb.bmp", "Flashf.bmp", "Flashd.bmp"),
            new BitmapName("Init.bmp", "Initb.bmp", "Initf.bmp", "Initd.bmp"),
            new BitmapName("New.bmp", "Newb.bmp", "Newf.bmp", "Newd.bmp"),
            new BitmapName("ChPwd.bmp", "ChPwdb.bmp", "ChPwdf.bmp", "ChPwdd.bmp"),
            new BitmapName("Del.bmp", "Delb.bmp", "Delf.bmp", "Deld.bmp"),
            new BitmapName("Exit.bmp", "Exitb.bmp", "Exitf.bmp", "Exitd.bmp"),
            new BitmapName("Unlock.bmp", "Unlockb.bmp", "Unlockf.bmp", "Unlockd.bmp"),
            new BitmapName("Min.bmp", "Minb.bmp", "Minf.bmp", "Mind.bmp"),
            new BitmapName("Close.bmp", "Closeb.bmp", "Closef.bmp", "Closed.bmp"),
            new BitmapName("SetLang.bmp", "SetLangb.bmp", "SetLangf.bmp", "SetLangd.bmp"),
            new BitmapName("SetDate.bmp", "SetDateb.bmp", "SetDatef.bmp", "SetDated.bmp")
        };

        /// <summary>
        /// Travel of the scroll markers: picBoxHPoint.Left and picBoxVPoint.Top run from 2 to
        /// these values. HpanelScroll is 916 wide and PointH.bmp 24 wide (916 - 24 - 2);
        /// VpanelScroll is 436 high and PointV.bmp 24 high (436 - 24 - 2).
        /// </summary>
        private const int MAX_WIDTH = 890;
        private const int MAX_HEIGHT = 410;
        private const float MAX_WIDTH_F = 890F;
        private const float MAX_HEIGHT_F = 410F;

        /// <summary>
        /// The title strip along the top of the borderless form, left of the minimize and close
        /// buttons: pressing there drags the window.
        /// </summary>
        private Rectangle recTitle = new Rectangle(0, 0, 940, 40);

        private const int WM_NCLBUTTONDOWN = 0xA1;

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
    }
}
