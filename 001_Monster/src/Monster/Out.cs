/*
 * Writes prefixed, optionally colored lines to a shared ConsoleDisplay and provides stopwatch
 * helpers for timing code and printing a tree-shaped startup log. All output funnels through
 * WriteToConsole, which joins the values with spaces, serializes writers through a static mutex
 * and drops the line while no display is assigned. Every timing helper shares one Stopwatch, so
 * starting any measurement restarts the others. The Init helpers are used as InitStart, then any
 * number of InitLine calls, then InitDone.
 */
using System.Diagnostics;
using System.Threading;
using Monster.GameConsole;

namespace Monster
{
    public static class Out
    {
        private const string debugPrefix = "DEBUG: ";
        private const string errorPrefix = "ERROR: ";

        private static readonly Stopwatch stopwatch = new Stopwatch();
        public static double cumulativeMS = 0;
        private static double lastMS = 0;

        /// <summary>
        /// Color markers are single characters from ConColor.Get, written directly in front of the
        /// text; '\0' elsewhere means no marker is written.
        /// </summary>
        private static readonly char debugColor = ConColor.Get(System.ConsoleColor.Yellow, System.ConsoleColor.Black) ;
        private static readonly char errorColor = ConColor.Get(System.ConsoleColor.Red,    System.ConsoleColor.Black) ;

        #region Debugging methods
        public static void DebugPerfStart()
        {
            stopwatch.Restart();
        }

        public static double DebugPerfStop()
        {
            stopwatch.Stop();
            return stopwatch.Elapsed.TotalMilliseconds;
        }

        /// <summary>
        /// Uses the same stopwatch as DebugPerfStart; cumulativeMS keeps growing across Start/Stop
        /// pairs until the caller resets it, e.g. runs of 1.5 ms and 2 ms leave it at 3.5.
        /// </summary>
        public static void DebugPerfCumulativeStart()
        {
            stopwatch.Restart();
        }

        public static void DebugPerfCumulativeStop()
        {
            stopwatch.Stop();
            cumulativeMS += stopwatch.Elapsed.TotalMilliseconds;
        }

        public static void DebugPerfStopLog()
        {
            stopwatch.Stop();
            string elapsedTxt = string.Format("Elapsed: {0:0.0000} ms", stopwatch.Elapsed.TotalMilliseconds);
            WriteToConsole('\0', "", elapsedTxt);
        }
        #endregion
        
        #region Out methods
        /// <summary>
        /// Calls to Debug only run in builds that define the DEBUG symbol; Error likewise requires
        /// TRACE.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public static void Debug(params object[] values)
        {
            WriteToConsole(debugColor, debugPrefix, values);
        }

        [System.Diagnostics.Conditional("TRACE")]
        public static void Error(params object[] values)
        {
            WriteToConsole(errorColor, errorPrefix, values);
        }

        public static void Log(params object[] values)
        {
            WriteToConsole('\0', "", values);
        }
        #endregion

        #region Helper logging methods
        public static void InitStart(params object[] values)
        {
            stopwatch.Restart();
            // Resets the reference point for REPORT_LAST_MS so that the first reported interval is
            // measured from here.
            lastMS = 0;
            if (values != null)
                Log(ConColor.Get(System.ConsoleColor.White, System.ConsoleColor.Black).ToString() + string.Join(" ", values));
        }

        public static void InitLine(string param, params object[] values)
        {
            InitLine(param, LogLineMode.QUIET, values);
        }

        public enum LogLineMode
        {
            QUIET = 0, REPORT_LAST_MS = 1
        }

        public static void InitLine(string param, LogLineMode lineMode, params object[] values)
        {
            double lastElapsed;
            if (lineMode == LogLineMode.REPORT_LAST_MS)
            {
                double currentMS = stopwatch.Elapsed.TotalMilliseconds;
                // Reports the time since the previous reporting line. With the stopwatch at 12.5
                // ms and lastMS at 10, it prints 2.5 ms and moves lastMS to 12.5. QUIET lines
                // leave lastMS unchanged, so their time counts toward the next report.
                lastElapsed = currentMS - lastMS;
                lastMS = currentMS;
            }
            else lastElapsed = 0;

            if (lineMode == LogLineMode.REPORT_LAST_MS)
                Log(string.Format(" |  {0}{1:0.0000} ms", ConColor.Get(System.ConsoleColor.DarkGray, System.ConsoleColor.Black), lastElapsed));

            if (values != null && values.Length != 0)
                Log(string.Format(" |- {0}: {1}{2}", param, ConColor.Get(System.ConsoleColor.Gray, System.ConsoleColor.Black), string.Join(" ", values)));
            else
                Log(string.Format(" |- {0}", param));
        }

        public static void InitDone()
        {
            stopwatch.Stop();
            Log(string.Format(" '- {0}Done. Total elapsed time: {1:0.0000} ms", ConColor.Get(System.ConsoleColor.White, System.ConsoleColor.Black), stopwatch.Elapsed.TotalMilliseconds));
            Log("");
        }
        #endregion

        #region Raw console output
        private static void WriteToConsole(char color, string prefix, params object[] values)
        {
            if (values == null)
                return;
            
            string s = prefix + string.Join(" ", values);

            // The lock is taken only after the string is built, so it covers just the null check
            // and the write; both exit paths release it.
            isLineCompleted.WaitOne();

            if (consoleDisplay == null)
            {
                isLineCompleted.ReleaseMutex();
                return;
            }
            if (color != '\0')
                consoleDisplay.WriteLine(color + s);
            else
                consoleDisplay.WriteLine(s);

            isLineCompleted.ReleaseMutex();
        }
        #endregion
        
        /// <summary>
        /// Assigned from outside this class; while it is null, every log call is discarded without
        /// output.
        /// </summary>
        public static ConsoleDisplay consoleDisplay;

        public static Mutex isLineCompleted = new Mutex();

    }
}
