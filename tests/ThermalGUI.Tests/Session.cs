/*
 * Provides the test harness. Camera starts the camera program from stubs/camera on /dev/ttyUSB0
 * and collects its output lines; Mark, WaitFor and Lines all read that one locked list. Gui runs
 * ThermalGUI on its own STA thread and offers marshalled actions, reflection lookups of private
 * fields and controls, and polling waits. A Camera is made first, since the Gui constructor waits
 * for the window to report the port and device type, and nested using blocks dispose the Gui
 * before the Camera. Tests share the serial device, temp folders and the log file, so the assembly
 * attribute below turns off parallel runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SerialEvents;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ThermalGUI.Tests
{
    /// <summary>The stand-in camera (stubs/camera) on /dev/ttyUSB0, with its log.</summary>
    public sealed class Camera : IDisposable
    {
        private readonly Process process;
        /// <summary>
        /// Filled by the output handler on another thread, so every access is made under its lock.
        /// </summary>
        private readonly List<string> lines = new List<string>();

        public Camera(int module, string extra = "")
        {
            string root = Path.GetDirectoryName(typeof(Camera).Assembly.Location);
            // Walks up from the test assembly's folder until it finds ThermalGUI.csproj.
            // TrimEnd('/') makes GetDirectoryName drop one level even when the path ends in a
            // slash.
            while (!File.Exists(Path.Combine(root, "ThermalGUI.csproj")))
            {
                root = Path.GetDirectoryName(root.TrimEnd('/'));
            }
            var info = new ProcessStartInfo(Path.Combine(root, "stubs/camera/camera"), "-m " + module + " -l /dev/ttyUSB0 " + extra)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            // stubs/serialshim belongs to ThermalGUI's process only: in the camera it would read the camera's replies from the pty's slave end.
            info.EnvironmentVariables.Remove("LD_PRELOAD");
            process = Process.Start(info);
            // Null Data marks the end of output and is skipped. Reading starts only after the
            // handler is attached, so no line is missed.
            process.OutputDataReceived += (o, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            // Waiting for "ready" from the start of the log means tests begin only once the camera
            // is listening.
            WaitFor("ready", 0);
        }

        /// <summary>
        /// The number of lines logged so far; WaitFor and Lines skip that many lines.
        /// </summary>
        public int Mark
        {
            get { lock (lines) return lines.Count; }
        }

        /// <summary>Waits for a log line that starts with the text, logged after the mark.</summary>
        public string WaitFor(string start, int mark, int timeoutMs = 10000)
        {
            var watch = Stopwatch.StartNew();
            // Polls every 20 ms with a prefix match. On timeout, the exception lists every line
            // logged since the mark.
            while (watch.ElapsedMilliseconds < timeoutMs)
            {
                lock (lines)
                {
                    string line = lines.Skip(mark).FirstOrDefault(l => l.StartsWith(start));
                    if (line != null)
                    {
                        return line;
                    }
                }
                Thread.Sleep(20);
            }
            throw new TimeoutException("camera never logged '" + start + "':\n" + string.Join("\n", Lines(mark)));
        }

        public List<string> Lines(int mark)
        {
            // Returns a copy, so callers can enumerate it without holding the lock.
            lock (lines) return lines.Skip(mark).ToList();
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException if the process has already exited, and that is
            // ignored. The whole log is then written to one temp file, which each test overwrites.
            try
            {
                process.Kill();
            }
            catch (InvalidOperationException)
            {
            }
            process.WaitForExit();
            File.WriteAllLines(Path.Combine(Path.GetTempPath(), "thermalgui-test-camera.log"), Lines(0));
        }
    }

    /// <summary>ThermalGUI's main window, run on its own STA thread as Program.Main runs it.</summary>
    public sealed class Gui : IDisposable
    {
        /// <summary>
        /// Assigned on the UI thread; the constructor reads it only after created is set.
        /// </summary>
        public ThermalGUI Form;
        private readonly Thread thread;

        static Gui()
        {
            // Runs once, before the first window, and makes the test assembly's folder the working
            // directory.
            Environment.CurrentDirectory = Path.GetDirectoryName(typeof(Camera).Assembly.Location);
            DataReceivedPump.Start();
        }

        public Gui()
        {
            var created = new ManualResetEvent(false);
            var shown = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                Form = new ThermalGUI();
                Form.Shown += (o, e) => shown.Set();
                created.Set();
                Application.Run(Form);
            });
            // WinForms needs an STA thread. As a background thread, it will not keep the test
            // process alive if the window never closes.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            created.WaitOne();
            // The Shown wait has its own 60 s limit and its result is not checked; the two label
            // waits (30 s and 10 s) are what hold the constructor until the connection works.
            shown.WaitOne(60000);
            Until(() => Field<ToolStripStatusLabel>(Form, "stsStaT").Text.Contains("57600"), 30000);
            Until(() => Field<ToolStripStatusLabel>(Form, "DeviceTypeToolStrip").Text.StartsWith("Device type"), 10000);
        }

        public static T Field<T>(object owner, string name)
        {
            // Walks the base types because GetField does not return private fields declared in a
            // base class. A wrong T throws InvalidCastException.
            for (Type t = owner.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null)
                {
                    return (T)f.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public void Do(Action action)
        {
            // Invoke blocks until the action ends and rethrows its exception here, so an action
            // that opens a modal box would block until the box closed.
            Form.Invoke(action);
        }

        /// <summary>Starts an action that may show a modal box, without waiting for it.</summary>
        public void Post(Action action)
        {
            Form.BeginInvoke(action);
        }

        public void Click(string menuItem)
        {
            Do(() => Field<ToolStripMenuItem>(Form, menuItem).PerformClick());
        }

        /// <summary>Clicks a menu item that asks for the service password and gives it.</summary>
        public void ClickWithPassword(string menuItem, string password = "service")
        {
            Click(menuItem);
            var form = Open<Password>();
            // Typing the password and clicking OK happen in one posted action; the caller waits
            // for the next form with Open.
            Post(() =>
            {
                form.Controls.Find("PasswordBox", true)[0].Text = password;
                ((Button)form.Controls.Find("OK", true)[0]).PerformClick();
            });
        }

        /// <summary>Answers the save dialog that the program shows (Mono's own dialog form) with a file and a filter.</summary>
        public void AnswerFileDialog(string path, int filterIndex)
        {
            Form dialog = null;
            Until(() => (dialog = OpenForms().FirstOrDefault(f => f.GetType().Name == "DialogForm")) != null);
            Do(() =>
            {
                // Only exact ComboBox types count. The first with items is the filter list, set
                // 1-based (filterIndex 2 picks the second filter), and another combo takes the
                // path.
                var combos = dialog.Controls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ToList();
                var type = combos.First(c => c.Items.Count > 0);
                type.SelectedIndex = filterIndex - 1;
                combos.First(c => c != type).Text = path;
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            });
        }

        public static T Control<T>(Form form, string name) where T : Control
        {
            // Searches nested controls; Single throws when the name matches no control of type T,
            // or more than one.
            return form.Controls.Find(name, true).OfType<T>().Single();
        }

        /// <summary>Calls a handler or method of a form on its thread, as its event would.</summary>
        public void Call(object target, string method, params object[] args)
        {
            // The method is looked up by name only, and its exceptions arrive wrapped in
            // TargetInvocationException.
            Do(() => target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args));
        }

        public void Press(Form form, string button)
        {
            Do(() => Control<Button>(form, button).PerformClick());
        }

        public T Open<T>(int timeoutMs = 10000) where T : Form
        {
            T found = null;
            // Two waits, each with the full timeout: the form must first be listed, and then have
            // a handle and be visible.
            Until(() => (found = OpenForms().OfType<T>().FirstOrDefault()) != null, timeoutMs);
            Until(() => found.IsHandleCreated && found.Visible, timeoutMs);
            return found;
        }

        public List<Form> OpenForms()
        {
            List<Form> forms = null;
            // Application.OpenForms is read on the UI thread, and the method returns a copy.
            Do(() => forms = Application.OpenForms.Cast<Form>().ToList());
            return forms;
        }

        /// <summary>Closes the message box that the program shows and returns its text and caption.</summary>
        public string CloseMessageBox(int timeoutMs = 10000)
        {
            Form box = null;
            // Any open form whose type name contains "MessageBox" counts. The returned text joins
            // its child controls' texts, its caption and its first non-empty private string field.
            Until(() => (box = OpenForms().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"))) != null, timeoutMs);
            string text = null;
            Do(() =>
            {
                text = string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)) + " " + box.Text + " " + TextOf(box);
                box.Close();
            });
            // Waiting until the box leaves OpenForms keeps the next call from finding the same
            // box.
            Until(() => !OpenForms().Contains(box));
            return text;
        }

        private static string TextOf(Form box)
        {
            // Reads fields declared on the box's own type only, and gives "" when none of them
            // holds text.
            foreach (FieldInfo f in box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                if (f.FieldType == typeof(string))
                {
                    string value = f.GetValue(box) as string;
                    if (!string.IsNullOrEmpty(value))
                    {
                        return value;
                    }
                }
            }
            return "";
        }

        public static void Until(Func<bool> condition, int timeoutMs = 10000)
        {
            var watch = Stopwatch.StartNew();
            // The condition is tried before any sleep, so a condition that is already true returns
            // at once. It runs on the calling thread, not the UI thread.
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs)
                {
                    throw new TimeoutException("condition not met in " + timeoutMs + " ms");
                }
                Thread.Sleep(20);
            }
        }

        public void Dispose()
        {
            try
            {
                // Closes every other open form before the main one, whose closing ends
                // Application.Run. An exception from posting is swallowed, and Join waits at most
                // 15 s.
                Post(() =>
                {
                    foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
                    {
                        open.Close();
                    }
                    Form.Close();
                });
            }
            catch (Exception)
            {
            }
            thread.Join(15000);
        }
    }
}
