using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using HTTPSFileUtility;
using Xunit;

namespace Tests
{
    public class RuntimeMemoryControlTests
    {
        /// <summary>
        /// Run as a program by the test below: starts the memory loop, prints how many threads it
        /// added and are still alive half a second later, and returns from Main.
        /// </summary>
        public static void Main()
        {
            int before = Directory.GetDirectories("/proc/self/task").Length;
            new RuntimeMemoryControl(10);
            Thread.Sleep(500);
            Console.Write(Directory.GetDirectories("/proc/self/task").Length - before);
        }

        [Fact]
        public void LoopKeepsRunningInTheBackground()
        {
            // CodeBase, not Location: the test runner loads a shadow copy without the parts beside it.
            string program = new Uri(typeof(RuntimeMemoryControlTests).Assembly.CodeBase).LocalPath;
            Process child = Process.Start(new ProcessStartInfo("mono", "\"" + program + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // A foreground loop keeps the program alive after Main returns.
            bool ended = child.WaitForExit(30000);
            if (!ended) { child.Kill(); }
            Assert.True(ended);
            Assert.Equal("1", child.StandardOutput.ReadToEnd());
        }

        [Fact]
        public void ReInitializeThreadEndsAndReplacesARunningThread()
        {
            Thread Thrd = null;
            StaticMethods.ReInitializeThread(ref Thrd, true, () => Thread.Sleep(Timeout.Infinite));
            Thread first = Thrd;
            Assert.True(first.IsAlive && first.IsBackground);
            StaticMethods.ReInitializeThread(ref Thrd, false, () => { });
            Assert.False(first.IsAlive);
            Assert.NotSame(first, Thrd);
            Thrd.Join();
        }
    }
}
