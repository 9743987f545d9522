using System.Threading;

namespace HTTPSFileUtility
{
    public static class StaticMethods
    {
        /// <summary>
        /// Ends a thread still running in Thrd, then puts a new thread running Start in its place
        /// and starts it. A background thread does not keep the process alive.
        /// </summary>
        public static void ReInitializeThread(ref Thread Thrd, bool IsBackground, ThreadStart Start)
        {
            if (Thrd != null && Thrd.IsAlive)
            {
                Thrd.Abort();
                Thrd.Join();
            }
            Thrd = new Thread(Start);
            Thrd.IsBackground = IsBackground;
            Thrd.Start();
        }
    }
}
