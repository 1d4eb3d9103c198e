using System;
using System.IO;

namespace Monster.GameConsole
{
    /// <summary>
    /// Writes the console's text to a log file, replacing the previous run's. Lines written through
    /// LogDate start with the time. If the file can't be opened nothing is logged. Calls may come
    /// from any thread (crash handler), so writes are locked.
    /// </summary>
    public class Logger
    {
        private readonly StreamWriter writer;
        private bool isLineStart = true;

        public Logger(string fileName)
        {
            try
            {
                writer = new StreamWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.Read)) { AutoFlush = true };
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                Console.WriteLine("Can't open the log file " + fileName + ": " + e.Message);
            }
        }

        /// <summary>
        /// Only at the start of a line, so a line written in several parts gets one time.
        /// </summary>
        public void LogDate()
        {
            lock (this)
            {
                if (isLineStart)
                    Log(DateTime.Now.ToString("[HH:mm:ss] "));
            }
        }

        public void Log(string text)
        {
            lock (this)
            {
                writer?.Write(text);
                isLineStart = false;
            }
        }

        public void LogLine(string text)
        {
            lock (this)
            {
                writer?.WriteLine(text);
                isLineStart = true;
            }
        }
    }
}
