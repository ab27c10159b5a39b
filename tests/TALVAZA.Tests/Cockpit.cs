/*
 * Drives the MAIN form inside a test. Panel devices and simulator state come from two temporary
 * files, whose paths go into environment variables before the form is created, and whatever the
 * form prints to the console is captured as a string. Button actions are appended as lines to the
 * panels file and simulator state is rewritten whole. The helpers then pump Windows messages on
 * the test thread until the system log or label shows the effect. Form state is read through
 * reflection on MAIN's private fields.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TALVAZA;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TALVAZA.Tests
{
    /// <summary>
    /// Runs MAIN as the program does, with the panels and the simulator stand-ins reading
    /// temporary files, and captures what the simulator stand-in prints.
    /// </summary>
    public sealed class Cockpit : IDisposable
    {
        public const string CDU = "PU CDU V2", ADDON = "PU AUTOPILOT ADDON", AP = "PU AUTOPILOT";

        private readonly string panelsFile = Path.GetTempFileName();
        private readonly string simFile = Path.GetTempFileName();
        private readonly StringWriter printed = new StringWriter();
        private readonly TextWriter console = Console.Out;
        public readonly MAIN Form;

        /// <param name="sim">Lines of the simulator file; null: no simulator runs.</param>
        public Cockpit(string[] sim, params string[] panels)
        {
            File.WriteAllLines(panelsFile, panels.Select(p => "attach " + p));
            Environment.SetEnvironmentVariable("DIRECTINPUT_STANDIN", panelsFile);
            // GetTempFileName already created the file empty, so it is deleted to leave no
            // simulator file at all.
            if (sim == null)
                File.Delete(simFile);
            else
                File.WriteAllLines(simFile, sim);
            Environment.SetEnvironmentVariable("SIMCONNECT_STANDIN", simFile);
            // Synchronized wraps the writer so that prints from several threads don't interleave
            // inside Sent.
            Console.SetOut(TextWriter.Synchronized(printed));
            // Makes the test thread act as the UI thread, so work posted back to it runs during
            // Pump's DoEvents.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Form = new MAIN();
            Form.Show();
            if (sim != null)
                WaitFor(() => Label != "" && SystemLog.Contains("Lvars added") || Label == "MSFS Planes" || Label == "ASOBO737M" || Label == "INI310" || Label == "LVFR340");
        }

        public Cockpit(params string[] sim) : this(sim, CDU, ADDON) { }

        public string Sent => printed.ToString();
        public string InputLog => Control<RichTextBox>("richTextBox1").Text;
        public string SystemLog => Control<RichTextBox>("richTextBox2").Text;
        public string Label => Control<Label>("loadedplanelabel").Text;

        /// <summary>
        /// Reads a private instance field by name; a wrong name makes GetField return null and
        /// GetValue throw NullReferenceException.
        /// </summary>
        public T Control<T>(string name) => (T)typeof(MAIN).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);

        public Color Colour(string label) => Control<Label>(label).ForeColor;

        /// <summary>Rewrites the simulator file and waits until the stand-in has read it.</summary>
        public void Simulator(params string[] lines)
        {
            File.WriteAllLines(simFile, lines);
            // This is a fixed one-second pump, not a condition, so callers that need the effect
            // wait on it with WaitFor.
            Pump(1000);
        }

        public void StopSimulator()
        {
            File.Delete(simFile);
            WaitFor(() => SystemLog.Contains("Simulator closed"));
        }

        public void Attach(string panel) => File.AppendAllText(panelsFile, "attach " + panel + "\n");

        /// <summary>Presses a button and waits until its handler has run.</summary>
        public void Press(string panel, int button) => Buttons(true, $"press {panel} {button}");

        public void Release(string panel, int button) => Buttons(false, $"release {panel} {button}");

        /// <summary>A press and release read together, as a short tap.</summary>
        public void Tap(string panel, int button) => Buttons(false, $"press {panel} {button}", $"release {panel} {button}");

        private void Buttons(bool pressed, params string[] lines)
        {
            string[] words = lines.Last().Split(' ');
            // For press PU AUTOPILOT ADDON 18, the words between the first and last give PU
            // AUTOPILOT ADDON, so seen is Device: PU AUTOPILOT ADDON, Button: 18, Pressed: True; a
            // Tap matches its release line.
            string seen = $"Device: {string.Join(" ", words, 1, words.Length - 2)}, Button: {words.Last()}, Pressed: {pressed}";
            // Counting before the append lets a repeat of the same button be detected, since its
            // log line matches the earlier ones.
            int before = Count(SystemLog, seen);
            File.AppendAllText(panelsFile, string.Join("\n", lines) + "\n");
            WaitFor(() => Count(SystemLog, seen) > before);
            // The extra pumping after the log line gives the handler's output time to appear
            // before callers read Sent.
            Pump(250);
        }

        /// <summary>Delivers a window message to the form as Windows would.</summary>
        public void Message(int msg, int wParam)
        {
            var message = System.Windows.Forms.Message.Create(Form.Handle, msg, (IntPtr)wParam, IntPtr.Zero);
            // Invokes WndProc directly and synchronously, so its effects are visible as soon as
            // this returns.
            typeof(MAIN).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { message });
        }

        /// <summary>Commands printed since the given length of the output.</summary>
        public string[] SentSince(int length) =>
            Sent.Substring(length).Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

        public static int Count(string text, string part) =>
            (text.Length - text.Replace(part, "").Length) / part.Length;

        public void WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out; sent:\n" + Sent + "\ninput log:\n" + InputLog + "\nsystem log:\n" + SystemLog);
                Pump(20);
            }
        }

        public static void Pump(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (DateTime.Now < end);
        }

        public void Dispose()
        {
            Form.Dispose();
            // Restoring Console.Out keeps later tests from printing into this instance's writer.
            Console.SetOut(console);
            File.Delete(panelsFile);
            File.Delete(simFile);
        }
    }
}
