/*
 * Starts a loop on a separate thread that wakes every Interval milliseconds and sets the current
 * process's maximum working set to its minimum. Any error in a pass is swallowed, and the loop has
 * no exit condition.
 */
using System.Threading;



namespace HTTPSFileUtility
{
    public class RuntimeMemoryControl
    {
        private int Interval = 1000;
        public RuntimeMemoryControl(int Interval)
        {
            Thread Thrd = null;
            this.Interval = Interval;
            StaticMethods.ReInitializeThread(ref Thrd, true, new ThreadStart(ControlRuntimeMemoryUpdateTime));
        }
        private void ControlRuntimeMemoryUpdateTime()
        {
            while (true)
            {
                try
                {
                    System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
                    // Caps the working set at its minimum size. A fresh Process object is fetched
                    // and disposed on each pass.
                    proc.MaxWorkingSet = proc.MinWorkingSet;
                    proc.Dispose();
                }
                catch { }
                Thread.Sleep(Interval);
            }
        }
    }
}
