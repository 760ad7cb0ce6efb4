using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace RaldeVex.Tests
{
    /// <summary>
    /// Starts the unit stand-in behind a pseudo-terminal at a temporary path, as the start script
    /// does, and pumps Windows Forms events while a test waits for the program's reaction.
    /// </summary>
    sealed class UnitFixture : IDisposable
    {
        static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../.."));
        public readonly string Port = Path.Combine(Path.GetTempPath(), "unit-" + Guid.NewGuid().ToString("N").Substring(0, 8));
        /// <summary>The stand-in appends each line it reads to this file.</summary>
        public string Log => Port + ".log";
        readonly Process Socat;
        readonly Process Hold;
        readonly List<EPU452> Ports = new List<EPU452>();
        Timer Dismisser;

        public UnitFixture(string args = "")
        {
            string unit = Path.Combine(Root, "stubs/Unit/bin/Debug/net48/Unit.exe");
            var start = new ProcessStartInfo("socat", $"pty,raw,echo=0,link={Port} \"EXEC:mono {unit} {args}\"") { UseShellExecute = false };
            start.EnvironmentVariables["UNIT_LOG"] = Log;
            Socat = Process.Start(start);
            WaitFor(() => File.Exists(Port), 10);
            Hold = Process.Start(new ProcessStartInfo("sh", $"-c \"exec sleep 600 <>{Port}\"") { UseShellExecute = false });
        }

        public static bool WaitFor(Func<bool> done, double seconds = 10)
        {
            var sw = Stopwatch.StartNew();
            while (!done())
            {
                if (sw.Elapsed.TotalSeconds > seconds) return false;
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            return true;
        }

        /// <summary>
        /// Closes each message box, or other dialog of the kind named, that the program shows, as a
        /// user's OK would, and lists them.
        /// </summary>
        public List<Form> DismissDialogs(string kind = "MessageBox")
        {
            var seen = new List<Form>();
            var timer = Dismisser = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name.Contains(kind) && !seen.Contains(f)) { seen.Add(f); f.BeginInvoke((MethodInvoker)f.Close); }
                }
            };
            timer.Start();
            return seen;
        }

        public EPU452 Open()
        {
            var epu = new EPU452 { PortName = Port };
            epu.Open();
            return Track(epu);
        }

        /// <summary>Closes the port when the test ends, so its timer stops reading.</summary>
        public EPU452 Track(EPU452 epu)
        {
            Ports.Add(epu);
            return epu;
        }

        public void Dispose()
        {
            Dismisser?.Dispose();
            foreach (var epu in Ports)
            {
                if (epu.IsOpen) epu.Close();
            }
            foreach (var p in new[] { Hold, Socat })
            {
                try { if (!p.HasExited) p.Kill(); } catch (InvalidOperationException) { }
            }
            Socat.WaitForExit(2000);
            File.Delete(Log);
        }
    }
}
