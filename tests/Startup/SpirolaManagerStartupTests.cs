// Two real starts of CYLADOR.exe, each its own mono process: the running one, and a second one with
// ParticipantId=42 that hands the id to it over the local TCP listener and ends without a window.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests.Startup
{
    public class SpirolaManagerStartupTests : IDisposable
    {
        // An own home for both starts: Mono keeps the registry (SpirolaManager's running flag and
        // port) under ~/.mono/registry, and the program its settings under XDG_DATA_HOME.
        private readonly string _home = Path.Combine(Path.GetTempPath(), "spirola-startup-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            try { Directory.Delete(_home, true); } catch (IOException) { }
        }

        private Process StartCylador(string args)
        {
            var psi = new ProcessStartInfo("mono", "\"" + typeof(CYLADOR.SpirolaManager).Assembly.Location + "\" " + args)
            { UseShellExecute = false };
            psi.EnvironmentVariables["HOME"] = _home;
            psi.EnvironmentVariables["XDG_DATA_HOME"] = Path.Combine(_home, "data");
            return Process.Start(psi);
        }

        [Fact]
        public void SecondStartHandsItsParticipantIdToTheRunningInstanceAndEnds()
        {
            Directory.CreateDirectory(_home);
            Process first = null, second = null;
            try
            {
                // Mono writes the registry to its file a few seconds after the first start sets it.
                string registry = Path.Combine(_home, ".mono", "registry", "CurrentUser", "values.xml");
                Func<bool> registered = () => File.Exists(registry) && File.ReadAllText(registry).Contains("SpirolaStarted");
                // Two programs started at the same moment (parallel test runs) can choose the same free port;
                // the one that cannot listen on it ends without a window, so it is started again.
                for (int attempt = 0; attempt < 3 && !registered() && (first == null || first.HasExited); attempt++)
                {
                    first?.Dispose();
                    first = StartCylador(string.Empty);
                    SpinWait.SpinUntil(() => first.HasExited || registered(), 60000);
                }
                Assert.True(registered(), "the first start registers itself as running");
                // The running program answers through its main window, which is shown by then.
                Thread.Sleep(5000);

                second = StartCylador("ParticipantId=42");
                // A second start that does not reach the running one opens its own main window and keeps running.
                Assert.True(second.WaitForExit(60000), "the second start reaches the running one and ends");
                Assert.Equal(0, second.ExitCode);
                Assert.False(first.HasExited, "the running one keeps running");
            }
            finally
            {
                foreach (Process p in new[] { second, first })
                {
                    if (p != null && !p.HasExited)
                        p.Kill();
                    p?.Dispose();
                }
            }
        }
    }
}
