using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Program.Tests
{
    public class ChildProcessTests
    {
        /// <summary>
        /// Started as the README starts it, with no Word running: it takes its "Word is not
        /// running" path, disposes its named events and ends by itself with exit code 0.
        /// </summary>
        [Fact]
        public void EndsAtOnceWhenWordIsNotRunning()
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ChildProcess.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\"");
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                Assert.True(process.WaitForExit(10000), "ChildProcess did not end by itself");
                Assert.Equal(0, process.ExitCode);
            }
        }
    }
}
