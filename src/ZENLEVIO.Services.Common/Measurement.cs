/*
 * Process-wide stopwatch timing keyed by a string id: Start records the current elapsed time under
 * an id, and Stop removes that entry and returns the time since it was recorded. Every access to
 * the shared dictionary goes through a lock on it.
 */
using System.Diagnostics;

namespace ZENLEVIO.Services.Common;

public class Measurement
{
    private static readonly Stopwatch Clock = Stopwatch.StartNew();
    private static readonly Dictionary<string, TimeSpan> Times = new();

    public static void Start(string referenceId)
    {
        lock (Times)
        {
            try
            {
                // Calling Start again for an id that is already running restarts its timing.
                if (Times.ContainsKey(referenceId))
                    Times[referenceId] = Clock.Elapsed;
                else
                    Times.Add(referenceId, Clock.Elapsed);
            }
            catch
            {
                // Any failure here wipes every pending timing, not only the one for this id.
                Times.Clear();
            }
        }
    }

    public static TimeSpan Stop(string referenceId)
    {
        lock (Times)
        {
            try
            {
                var t1 = TimeSpan.Zero;
                var end = Clock.Elapsed;
                // An id that was never started, or was already stopped, yields TimeSpan.MinValue
                // rather than an exception.
                if (Times.TryGetValue(referenceId, out t1))
                {
                    Times.Remove(referenceId);
                    var t = end - t1;
                    var total = $"{t.Hours:00}:{t.Minutes:00}:{t.Seconds:00}.{(t.TotalSeconds - Math.Truncate(t.TotalSeconds)) * 1000000:000000}";
                    return t;
                }
                else
                    return TimeSpan.MinValue;
            }
            catch
            {
            }
            return TimeSpan.MinValue;
        }
    }

}
