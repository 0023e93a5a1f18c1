// Stand-in for the serial event thread that Windows has and Mono lacks (GUIDE section 3).
// Mono never raises SerialPort.DataReceived. This launcher sits in the program's output folder,
// starts TALNEVO.Program.Main, and from a background thread raises DataReceived, through
// SerialPort's internal OnDataReceived, for every open SerialPort field of an open form (or of an
// object given to Watch) while bytes wait. Tests call SerialEvents.PollOnce or Start.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SerialLauncher
{
    public static class SerialEvents
    {
        private static readonly List<object> watched = new List<object>();
        private static readonly object loc = new object();
        private static Thread poller;

        private static readonly MethodInfo onDataReceived = typeof(SerialPort).GetMethod("OnDataReceived",
            BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { typeof(SerialDataReceivedEventArgs) }, null);

        private static readonly SerialDataReceivedEventArgs charsArgs = (SerialDataReceivedEventArgs)Activator.CreateInstance(
            typeof(SerialDataReceivedEventArgs), BindingFlags.Instance | BindingFlags.NonPublic, null,
            new object[] { SerialData.Chars }, null);

        // Adds an object whose SerialPort fields are polled as well, e.g. a SerialPortUtil.
        public static void Watch(object obj)
        {
            lock (watched)
            {
                watched.Add(obj);
            }
        }

        // Starts the background poller once.
        public static void Start()
        {
            lock (loc)
            {
                if (poller != null)
                {
                    return;
                }
                poller = new Thread(() =>
                {
                    while (true)
                    {
                        PollOnce();
                        Thread.Sleep(2);
                    }
                });
                poller.IsBackground = true;
                poller.Start();
            }
        }

        // Raises DataReceived once for each open port with waiting bytes; returns how many.
        public static int PollOnce()
        {
            List<object> owners = new List<object>();
            FormCollection forms = Application.OpenForms;
            // The UI thread may add or remove forms meanwhile, so the list is read by index.
            for (int i = 0; i < forms.Count; i++)
            {
                try
                {
                    owners.Add(forms[i]);
                }
                catch (ArgumentOutOfRangeException)
                {
                    break;
                }
            }
            lock (watched)
            {
                owners.AddRange(watched);
            }

            int raised = 0;
            lock (loc)
            {
                foreach (object owner in owners)
                {
                    if (owner == null)
                    {
                        continue;
                    }
                    foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    {
                        if (f.FieldType != typeof(SerialPort))
                        {
                            continue;
                        }
                        SerialPort sp = (SerialPort)f.GetValue(owner);
                        try
                        {
                            if (sp != null && sp.IsOpen && sp.BytesToRead > 0)
                            {
                                onDataReceived.Invoke(sp, new object[] { charsArgs });
                                raised++;
                            }
                        }
                        catch (Exception)
                        {
                            // The port may close under the handler; the next round sees it closed.
                        }
                    }
                }
            }
            return raised;
        }
    }

    static class Launcher
    {
        [STAThread]
        static void Main()
        {
            Assembly program = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TALNEVO.exe"));
            MethodInfo main = program.GetType("TALNEVO.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            SerialEvents.Start();
            main.Invoke(null, null);
        }
    }
}
