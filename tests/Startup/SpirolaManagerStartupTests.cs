// The first instance runs in the test process through Program.Main; every later start is CYLADOR.exe itself.
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Settings = CYLADOR.SpirolaSettings.Settings;

namespace Tests.Startup
{
    [Collection("Program settings")]
    public class SpirolaManagerStartupTests : IDisposable
    {
        static readonly Assembly Cylador = typeof(CYLADOR.SpirolaManager).Assembly;
        private readonly string _oldDataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly string _dataHome = Path.Combine(Path.GetTempPath(), "spirola-startup-" + Guid.NewGuid().ToString("N"));

        public SpirolaManagerStartupTests()
        {
            Directory.CreateDirectory(_dataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dataHome);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _oldDataHome);
            try { Directory.Delete(_dataHome, true); } catch (IOException) { }
        }

        static void StartAgain(params string[] args)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Cylador.Location + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            { UseShellExecute = false };
            using (var p = Process.Start(psi))
            {
                Assert.True(p.WaitForExit(60000), "a second start must end by itself, without a window");
            }
        }

        [Fact]
        public void SecondStartHandsItsParticipantIdToTheRunningInstance()
        {
            Type program = Cylador.GetType("CYLADOR.Program");
            var main = program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Public);
            var first = new Thread(() => main.Invoke(null, new object[] { new string[0] }));
            first.SetApartmentState(ApartmentState.STA);
            first.Start();
            Func<CYLADOR.SpirolaManager> manager = () => (CYLADOR.SpirolaManager)program.GetProperty("SpirolaManager", BindingFlags.Public | BindingFlags.Static).GetValue(null);
            Assert.True(SpinWait.SpinUntil(() => manager() != null && manager().StartedState == CYLADOR.SpirolaManager.SpirolaManagerStartedState.ManagerStarted, 60000));

            StartAgain("ParticipantId=42");
            Assert.Equal("42", Settings.StartParameters.ParticipantId);

            // name matched without case, value trimmed, "a=b=c" and "ParticipantId=" ignored
            StartAgain("participantid= 7 ", "a=b=c", "ParticipantId=");
            Assert.Equal("7", Settings.StartParameters.ParticipantId);

            CYLADOR.SpirolaForm form = CYLADOR.SpirolaForm.GetInstance();
            form.Invoke((MethodInvoker)form.Close);
            Assert.True(first.Join(30000));
        }
    }
}
