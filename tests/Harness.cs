using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WELSALOR;

namespace TALNEVO.Tests
{
    /// <summary>
    /// Drives the program as a user would: the start window opens the main form, the form's
    /// private members are reached by name, and frmShowMessage dialogs are answered from a timer.
    /// </summary>
    static class UI
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static frmMainWELSALOR OpenMain(string port, out frmMachineType start)
        {
            start = new frmMachineType();
            start.Show();
            Get<ComboBox>(start, "cmbComPort").Text = port;
            Call(start, "btnOpen_Click", null, EventArgs.Empty);
            Application.DoEvents();
            return Application.OpenForms.OfType<frmMainWELSALOR>().Last();
        }

        public static frmMainWELSALOR OpenMain(string port = "")
        {
            frmMachineType start;
            return OpenMain(port, out start);
        }

        /// <summary>Closes the main form without its serial goodbye, and the start window.</summary>
        public static void CloseAll()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (f is frmMainWELSALOR)
                {
                    Set(f, "isManualRemove", true);
                }
                f.Close();
                f.Dispose();
            }
        }

        public static object Call(object o, string name, params object[] args)
        {
            MethodInfo m = o.GetType().GetMethods(All).First(x => x.Name == name && x.GetParameters().Length == args.Length
                && x.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(b => b));
            try
            {
                return m.Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, All).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, All).SetValue(o, value);
        }

        /// <summary>A struct read from its byte image, as the program's BytesToStruct does.</summary>
        public static T Struct<T>(byte[] b)
        {
            GCHandle h = GCHandle.Alloc(b, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(h.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                h.Free();
            }
        }

        public static T Zero<T>()
        {
            return Struct<T>(new byte[Marshal.SizeOf(typeof(T))]);
        }

        public static byte[] Bytes(object o)
        {
            byte[] b = new byte[Marshal.SizeOf(o)];
            GCHandle h = GCHandle.Alloc(b, GCHandleType.Pinned);
            Marshal.StructureToPtr(o, h.AddrOfPinnedObject(), false);
            h.Free();
            return b;
        }

        /// <summary>Raises a control's Click as a mouse click would, through its joined handler.</summary>
        public static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", All).Invoke(c, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        /// <summary>
        /// Runs act while a timer answers every frmShowMessage with answer; returns their texts.
        /// </summary>
        public static List<string> Dialogs(Action act, DialogResult answer = DialogResult.OK)
        {
            List<string> texts = new List<string>();
            Modal<frmShowMessage>(act, m =>
            {
                texts.Add(Get<Label>(m, "lblMessage").Text);
                m.DialogResult = answer;
            });
            return texts;
        }

        /// <summary>
        /// Runs act while a timer hands each shown form of type T to answer once, as a user would
        /// meet it; answer closes it (e.g. by setting DialogResult).
        /// </summary>
        public static void Modal<T>(Action act, Action<T> answer) where T : Form
        {
            HashSet<T> seen = new HashSet<T>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (T m in Application.OpenForms.OfType<T>().ToList())
                {
                    if (m.Visible && seen.Add(m))
                    {
                        answer(m);
                    }
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
        }
    }

    /// <summary>
    /// The splicer stand-in (stubs/splicer) on one end of a socat pty pair; Port is the other end.
    /// Its parameter image and records live in Param and Records.
    /// </summary>
    sealed class Splicer : IDisposable
    {
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "splicer-" + Guid.NewGuid().ToString("N"));
        public string Port { get { return Path.Combine(Dir, "com"); } }
        public string Param { get { return Path.Combine(Dir, "param.bin"); } }
        public string Records { get { return Path.Combine(Dir, "records.bin"); } }
        private readonly Process socat;
        private Process splicer;

        public Splicer()
        {
            Directory.CreateDirectory(Dir);
            socat = Process.Start("socat", "pty,raw,echo=0,link=" + Dir + "/splicer pty,raw,echo=0,link=" + Dir + "/com");
            while (!File.Exists(Port))
            {
                System.Threading.Thread.Sleep(20);
            }
            SerialLauncher.SerialEvents.Start();
        }

        /// <summary>Starts the stand-in with the files as they are now and the given options.</summary>
        public Splicer Run(string options = "")
        {
            splicer = Process.Start("sh", "-c \"exec python3 " + Root + "/stubs/splicer/splicer.py " + Dir + "/splicer " + Param + " " + Records
                + " " + options + " > " + Dir + "/splicer.log 2>&1\"");
            System.Threading.Thread.Sleep(300);
            return this;
        }

        public void Dispose()
        {
            foreach (Process p in new[] { splicer, socat })
            {
                if (p != null && !p.HasExited)
                {
                    p.Kill();
                    p.WaitForExit();
                }
            }
            Directory.Delete(Dir, true);
        }
    }
}
