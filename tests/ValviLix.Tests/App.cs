using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValviLix.Tests
{
    /// <summary>
    /// Starts the program's main form as Main does, on a fresh data folder under $HOME, and runs a
    /// test body on it once the start-up has finished; closing the form ends the session as the
    /// user's closing does.
    /// </summary>
    internal static class App
    {
        public static string DataDirectory
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "ValviLix"); }
        }

        /// <summary>The DOSBox folder the sessions are pointed at: the stand-in launcher of stubs/.</summary>
        public static string DOSBoxDirectory
        {
            get { return Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "dosbox")); }
        }

        /// <summary>The program's own default settings with the DOSBox folder set, as a user leaves them.</summary>
        public static void WriteSettings(params string[] keyValues)
        {
            string ini;
            using (var stream = typeof(MainForm).Assembly.GetManifestResourceStream("ValviLix.Resources.ValviLix.ini"))
            using (var reader = new StreamReader(stream))
                ini = reader.ReadToEnd();
            ini = SetKey(ini, "DOSBoxDirectory", DOSBoxDirectory);
            for (int i = 0; i + 1 < keyValues.Length; i += 2)
                ini = SetKey(ini, keyValues[i], keyValues[i + 1]);
            File.WriteAllText(Path.Combine(DataDirectory, "ValviLix.ini"), ini);
        }

        private static string SetKey(string ini, string key, string value)
        {
            var lines = ini.Split('\n').ToList();
            int at = lines.FindIndex(l => l.StartsWith(key + "=", StringComparison.OrdinalIgnoreCase));
            if (at < 0)
                lines.Add(key + "=" + value);
            else
                lines[at] = key + "=" + value;
            return string.Join("\n", lines);
        }

        /// <summary>
        /// Writes Profiles\&lt;name&gt;.gcon from the program's DOS default profile with GameName=name
        /// and the given keys changed or added (key, value, key, value...).
        /// </summary>
        public static void WriteProfile(string name, params string[] keyValues)
        {
            string gcon;
            using (var stream = typeof(MainForm).Assembly.GetManifestResourceStream("ValviLix.Resources.dosbox_conf.dte"))
            using (var reader = new StreamReader(stream))
                gcon = reader.ReadToEnd().Replace("# NewProfile #", "# " + name + " #");
            gcon = SetKey(gcon, "GameName", name);
            for (int i = 0; i + 1 < keyValues.Length; i += 2)
                gcon = SetKey(gcon, keyValues[i], keyValues[i + 1]);
            Directory.CreateDirectory(Path.Combine(DataDirectory, "Profiles"));
            File.WriteAllText(Path.Combine(DataDirectory, "Profiles", name + ".gcon"), gcon);
        }

        /// <summary>Removes the data folder and writes the settings: the next session starts as a first start.</summary>
        public static void Reset()
        {
            // A session's file dialogs may have left the current directory inside the old data folder.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            if (Directory.Exists(DataDirectory))
                Directory.Delete(DataDirectory, true);
            Directory.CreateDirectory(DataDirectory);
            WriteSettings();
        }

        /// <summary>
        /// Runs one session: builds the main form, lets the program start up, runs the body, then
        /// closes the form. Exceptions of the body fail the test.
        /// </summary>
        public static void Run(Action<MainForm> body)
        {
            Exception failure = null;
            var form = new MainForm();
            var started = DateTime.Now;
            // Answers the dialogs the session opens: each open form other than the main one is
            // offered to the answer that the test set; a dialog still open after a minute fails
            // the test and is closed, so that a forgotten dialog cannot hang the run.
            var watchdog = new Timer { Interval = 200 };
            watchdog.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (open == form || !open.Visible || open is SplashScreen)
                        continue;
                    if (Answer != null && Answer(open))
                        continue;
                    if ((DateTime.Now - started).TotalSeconds > 60)
                    {
                        failure = failure ?? new TimeoutException("A dialog stayed open: " + open.Text);
                        open.Close();
                    }
                }
            };
            watchdog.Start();
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // A modal dialog of the start-up (the DOSBox-path dialog) idles too; the body
                // waits until the start-up has shown the form (at most a minute).
                if (!form.Visible && (DateTime.Now - started).TotalSeconds < 60)
                    return;
                Application.Idle -= idle;
                try
                {
                    Pump();
                    body(form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                form.Close();
            };
            Application.Idle += idle;
            Application.Run(form);
            watchdog.Dispose();
            Answer = null;
            EndPrograms(0);
            if (failure != null)
                throw new TargetInvocationException(failure);
        }

        /// <summary>
        /// Called for each dialog the session opens; returns true when it answered the dialog
        /// (for example by setting its DialogResult). Cleared after each session.
        /// </summary>
        public static Func<Form, bool> Answer;

        /// <summary>Lets queued window messages and background work finish.</summary>
        public static void Pump(int milliseconds = 200)
        {
            var until = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>The programs this process started and their descendants, still running: pid and command line.</summary>
        public static Dictionary<int, string> Programs()
        {
            var parents = new Dictionary<int, int>();
            var commands = new Dictionary<int, string>();
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                int pid;
                if (!int.TryParse(Path.GetFileName(dir), out pid))
                    continue;
                try
                {
                    string stat = File.ReadAllText(dir + "/stat");
                    string[] fields = stat.Substring(stat.LastIndexOf(')') + 2).Split(' ');
                    if (fields[0] == "Z")
                        continue;
                    commands[pid] = File.ReadAllText(dir + "/cmdline").Replace('\0', ' ').Trim();
                    parents[pid] = int.Parse(fields[1]);
                }
                catch (Exception)
                {
                }
            }
            var result = new Dictionary<int, string>();
            int self = System.Diagnostics.Process.GetCurrentProcess().Id;
            foreach (int pid in parents.Keys)
                for (int p = parents[pid]; parents.ContainsKey(p) || p == self; p = parents[p])
                    if (p == self)
                    {
                        result[pid] = commands[pid];
                        break;
                    }
            return result;
        }

        /// <summary>Waits up to the seconds given for a started program whose command line holds the text; gives its pid, or 0.</summary>
        public static int WaitForProgram(string text, int seconds = 20)
        {
            for (var until = DateTime.Now.AddSeconds(seconds); DateTime.Now < until; Pump())
                foreach (var program in Programs())
                    if (program.Value.Contains(text))
                        return program.Key;
            return 0;
        }

        /// <summary>Waits up to the seconds given for the started programs to end; kills those left. True when they all ended by themselves.</summary>
        public static bool EndPrograms(int seconds)
        {
            for (var until = DateTime.Now.AddSeconds(seconds); DateTime.Now < until && Programs().Count > 0; )
                Pump();
            var left = Programs();
            foreach (int pid in left.Keys)
                try
                {
                    System.Diagnostics.Process.GetProcessById(pid).Kill();
                }
                catch (Exception)
                {
                }
            return left.Count == 0;
        }

        /// <summary>Raises the control's Click as the user's mouse click on it does (list boxes have no PerformClick).</summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>Reads a private member of the main form (state the program keeps but shows nowhere).</summary>
        public static T Get<T>(MainForm form, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
            var field = typeof(MainForm).GetField(name, flags);
            if (field != null)
                return (T)field.GetValue(form);
            return (T)typeof(MainForm).GetProperty(name, flags).GetValue(form);
        }
    }
}
