using System;
using System.Diagnostics;
using System.Security.Permissions;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace TALNEVO
{
    static class Program
    {
        static Mutex mutex;
        /// <summary>
        /// The main entry point for the application
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            WindowsIdentity currentIdentity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(currentIdentity);
            // Without administrator rights, this relaunches itself through the runas verb to raise
            // the elevation prompt, and this copy exits. Declining the prompt makes Process.Start
            // throw, and this copy exits all the same.
            if (principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                if (runSingleton())
                {
                    Application.Run(new frmMachineType());
                }
                else
                {
                    frmShowMessage obj = new frmShowMessage("The application is Running", 1); //the application is running.
                    obj.StartPosition = FormStartPosition.CenterScreen;
                    obj.ShowDialog();
                }
            }
            else
            {
                var info = new ProcessStartInfo();
                info.FileName = Application.ExecutablePath;
                info.Verb = "runas";
                try
                {
                    Process.Start(info);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                }
                Application.Exit();
                return;
            }
        }

        private static bool runSingleton()
        {
            bool createdNew;

            // The flag is true only if this call created the mutex. The static field holds the
            // mutex for the life of the process, and the user type in the name gives each build
            // variant its own lock.
            mutex = new Mutex(true, "WELTADOR-APP" + VERSION.UserType.ToString(), out createdNew);

            return createdNew;
        }
    }
}
