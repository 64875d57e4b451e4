using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using babygetname;
using Xunit;

namespace tests
{
    /// <summary>
    /// The Windows Forms program (welravan) started inside the test process, once, shared by all its tests.
    /// Use: put [Collection("welravan")] on the test class (its tests then run one at a time), then
    ///   WelravanHarness w = WelravanHarness.Main;   // started as Main does, Shown's work done
    ///   w.Run(() => ...) / T x = w.Run(() => ...)   // runs on mainform's UI thread (60 s, then fails)
    ///   w.Get&lt;T&gt;("name"), w.Set("name", v), w.Call("btn_x_Click", null, EventArgs.Empty) reach private
    ///   members (Call runs on the UI thread itself); w.Form is mainform, w.Folder its working folder.
    /// Message boxes on the UI thread are answered at once with w.MessageAnswer (OK) and their texts kept in
    /// w.Messages; a dialog of type T is handled by w.OnDialog&lt;T&gt;(f => ...) (once; close it there); a form with
    /// no controls (a dialog not written yet) is closed at once.
    /// The state is shared: a test sets what it needs. Never close mainform here (FormClosed ends the process);
    /// paths that end the program run in a child process: WelravanHarness.RunProgram(folder, serverip).
    /// </summary>
    public sealed class WelravanHarness
    {
        static readonly Lazy<WelravanHarness> main = new Lazy<WelravanHarness>(() => new WelravanHarness());
        public static WelravanHarness Main { get { return main.Value; } }

        public mainform Form;
        public string Folder;
        public readonly List<string> Messages = new List<string>();
        public DialogResult MessageAnswer = DialogResult.OK;
        readonly Dictionary<Type, Action<Form>> dialogs = new Dictionary<Type, Action<Form>>();

        WelravanHarness()
        {
            Folder = NewFolder(null);
            // No sound card here: ALSA's null device lets SoundPlayer.PlaySync return (without it, it never does).
            File.WriteAllText(Path.Combine(Folder, "alsa.conf"), "pcm.!default { type null }\n");
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", Path.Combine(Folder, "alsa.conf"));
            ManualResetEvent shown = new ManualResetEvent(false);
            Exception failed = null;
            Thread ui = new Thread(() =>
            {
                try
                {
                    string cwd = Directory.GetCurrentDirectory();
                    Directory.SetCurrentDirectory(Folder);   // Load takes its folder from here
                    Form = new mainform();
                    Form.Load += (s, e) => Directory.SetCurrentDirectory(cwd);   // after mainform's Load
                    // The report thread must reach no server from this process (its expiry path ends it).
                    Form.serverip = "update.invalid";
                    Form.Shown += (s, e) => shown.Set();   // after mainform's own Shown handler
                    Answer(Form, this, false);
                    Application.Run(Form);
                }
                catch (Exception e) { failed = e; shown.Set(); }
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            if (!shown.WaitOne(120000) || failed != null) throw new InvalidOperationException("mainform did not start", failed);
        }

        /// <summary>A temporary working folder: data/ from the test output, and setting.ini
        /// (surname 王, no notice, not the first start, so Shown asks nothing); change(p) may alter it.</summary>
        public static string NewFolder(Action<project_parameter> change)
        {
            string folder = TempFolder.Create();
            Directory.CreateDirectory(Path.Combine(folder, "data"));
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data")))
                File.Copy(file, Path.Combine(folder, "data", Path.GetFileName(file)));
            project_parameter p = new project_parameter();
            p.loadinifile(folder);
            p.surname = "王";
            p.showknows = 0;
            p.runtime = 1;
            if (change != null) change(p);
            p.saveinifile();
            return folder;
        }

        public void Run(Action action) { Run<object>(() => { action(); return null; }); }

        public T Run<T>(Func<T> func)
        {
            T result = default(T);
            Exception failed = null;
            IAsyncResult done = Form.BeginInvoke((Action)(() => { try { result = func(); } catch (Exception e) { failed = e; } }));
            if (!done.AsyncWaitHandle.WaitOne(60000))
            {
                // A dialog nobody handles: close what is open besides mainform, so the next test can run.
                foreach (Form open in OpenForms()) if (open != Form) open.BeginInvoke((Action)open.Close);
                throw new TimeoutException("the UI thread did not finish within 60 s");
            }
            if (failed is TargetInvocationException) failed = failed.InnerException;
            if (failed != null) ExceptionDispatchInfo.Capture(failed).Throw();
            return result;
        }

        public T Get<T>(string name)
        {
            return (T)Form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(Form);
        }

        public void Set(string name, object value)
        {
            Form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(Form, value);
        }

        public object Call(string method, params object[] args)
        {
            MethodInfo m = Form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Run(() => m.Invoke(Form, args));
        }

        public void OnDialog<T>(Action<T> handle) where T : Form
        {
            lock (dialogs) dialogs[typeof(T)] = f => handle((T)f);
        }

        static List<Form> OpenForms()
        {
            try { return Application.OpenForms.OfType<Form>().ToList(); }
            catch (InvalidOperationException) { return new List<Form>(); }   // changed by another thread: next tick
        }

        static readonly FieldInfo msgbox_text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
            .GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>A timer on main's thread that answers Mono's message boxes (its own thread's only, unless
        /// allthreads) and passes other dialogs to their OnDialog handler.</summary>
        static void Answer(Form main, WelravanHarness harness, bool allthreads)
        {
            HashSet<Form> answered = new HashSet<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            timer.Tick += (s, e) =>
            {
                foreach (Form open in OpenForms())
                {
                    if (open == main || !open.Visible || answered.Contains(open)) continue;
                    if (open.GetType().DeclaringType == typeof(MessageBox))
                    {
                        if (open.InvokeRequired && !allthreads) continue;
                        answered.Add(open);
                        string text = (string)msgbox_text.GetValue(open);
                        DialogResult answer = harness == null ? DialogResult.OK : harness.MessageAnswer;
                        if (harness != null) lock (harness.Messages) harness.Messages.Add(text);
                        else Console.WriteLine("message: " + text);
                        open.BeginInvoke((Action)(() => open.DialogResult = answer));
                    }
                    else if (open.Controls.Count == 0 && !open.InvokeRequired)
                    {
                        answered.Add(open);   // a dialog not written yet (an empty shell): nobody can answer it
                        open.Close();
                    }
                    else if (harness != null && !open.InvokeRequired)
                    {
                        Action<Form> handle;
                        lock (harness.dialogs)
                        {
                            if (!harness.dialogs.TryGetValue(open.GetType(), out handle)) continue;
                            harness.dialogs.Remove(open.GetType());
                        }
                        answered.Add(open);
                        handle(open);
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Child mode: a[0] names the static method of the tests (Class.Method) that runs with the rest of a.</summary>
        public static void Child(string[] a)
        {
            string[] entry = a[0].Split('.');
            typeof(WelravanHarness).Assembly.GetType("tests." + entry[0])
                .GetMethod(entry[1], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Invoke(null, new object[] { a.Skip(1).ToArray() });
        }

        /// <summary>welravan as Main starts it, with serverip args[0], every message box answered with OK and
        /// its text written to stdout.</summary>
        static void Program(string[] args)
        {
            mainform form = new mainform();
            form.serverip = args[0];
            Answer(form, null, true);
            Application.Run(form);
        }

        /// <summary>Runs welravan in a child process in folder (its report thread calls serverip); returns
        /// the texts of the message boxes it showed, and the exit code, or null when it did not end in time.</summary>
        public static List<string> RunProgram(string folder, string serverip, int seconds, out int? exitcode)
        {
            return RunChild(folder, seconds, out exitcode, "WelravanHarness.Program", serverip)
                .Where(l => l.StartsWith("message: ")).Select(l => l.Substring(9)).ToList();
        }

        /// <summary>Runs Child(args) in a child process in folder; returns the lines it wrote, and the exit
        /// code, or null when it did not end within seconds.</summary>
        public static List<string> RunChild(string folder, int seconds, out int? exitcode, params string[] args)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory, exe = Path.Combine(bin, "welravan_child.exe");
            lock (main)
            {
                if (!File.Exists(exe))
                {
                    string source = Path.Combine(folder, "welravan_child.cs");
                    File.WriteAllText(source, "class welravan_child { [System.STAThread] static void Main(string[] a) { tests.WelravanHarness.Child(a); } }");
                    Process mcs = Process.Start("mcs", string.Format("-out:\"{0}\" -r:\"{1}\" -r:\"{2}\" -r:System.Windows.Forms \"{3}\"",
                        exe, Path.Combine(bin, "tests.dll"), Path.Combine(bin, "welravan.exe"), source));
                    mcs.WaitForExit();
                    Assert.Equal(0, mcs.ExitCode);
                }
            }
            ProcessStartInfo info = new ProcessStartInfo("mono", string.Format("\"{0}\" {1}", exe, string.Join(" ", args)));
            info.WorkingDirectory = folder;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process child = Process.Start(info))
            {
                System.Threading.Tasks.Task<string> output = child.StandardOutput.ReadToEndAsync();
                if (child.WaitForExit(seconds * 1000)) { child.WaitForExit(); exitcode = child.ExitCode; }
                else { child.Kill(); exitcode = null; }
                return output.Result.Split('\n').Select(l => l.TrimEnd('\r')).ToList();
            }
        }
    }

    [CollectionDefinition("welravan")]
    public class WelravanCollection { }
}
