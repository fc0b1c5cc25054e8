using System;
using System.Diagnostics;

namespace rental.General
{
    /// <summary>
    /// Timing trace of slow screens: each check point writes the milliseconds since the previous
    /// one and its label to the debug output, e.g. "TimeLog 35 ms (+12 ms) After Database".
    /// </summary>
    public static class TimeLog
    {
        private static readonly Stopwatch _Watch = Stopwatch.StartNew();
        private static long _Last = 0;

        public static void CheckPoint(string pLabel)
        {
            long _Now = _Watch.ElapsedMilliseconds;
            Debug.WriteLine(string.Format("TimeLog {0} ms (+{1} ms) {2}", _Now, _Now - _Last, pLabel));
            _Last = _Now;
        }
    }
}
