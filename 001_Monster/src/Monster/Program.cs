using System;
using System.IO;
using System.Reflection;
using System.Threading;
using PlatformAPI;
using Monster.Engine;
using Monster._Main;
using Monster.OSSpecific;

namespace Monster
{
    public static class Program
    {
        private const long megabyte = 1048576;
        internal static int MainThreadId { get; private set; }

        /// <summary>
        /// Names the thread after the given name plus its managed id so names stay distinct; throws
        /// on the main thread.
        /// </summary>
        public static void InitChildThread(string name)
        {
            if (Thread.CurrentThread.ManagedThreadId == MainThreadId)
                throw new Exception("This function needs to be called in a child thread.");

            Thread.CurrentThread.Name = name + "_" + Thread.CurrentThread.ManagedThreadId;
        }

        /// <summary>
        /// Uses the informational version when present, otherwise the assembly version, and
        /// "Unknown" when both fail.
        /// </summary>
        private static string GetBestAvailableVersion()
        {
            var assembly = Assembly.GetExecutingAssembly();

            try
            {
                object[] customAttributes = assembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
                return customAttributes.Length == 0 ?
                    assembly.GetName().Version.ToString() :
                    ((AssemblyInformationalVersionAttribute)customAttributes[0]).InformationalVersion;
            }
            catch
            {
                try { return assembly.GetName().Version.ToString(); }
                catch { return "Unknown"; }
            }
        }

        internal static readonly string version = GetBestAvailableVersion() ?? "Unknown";

        private static bool mustRestart = false;

        public static void Restart()
        {
            mustRestart = true;
        }

        [STAThread]
        static void Main(string[] args)
        {
            ///////////////////// THINGS THAT ARE DONE BEFORE THE GAME, WITHOUT OPENING INPUT WINDOW AS WE GET OUT OF THE WAY FOR RAW MODE SHENANIGANS

            // Parse command line stuff here 
            CLIParser.Parse(args);

            // We can delay execution by X milliseconds if this is a restart.
            // This timeout is capped at 5000 ms to avoid nasty loopholes.
            string timeMilliseconds = "0";
            // The delay is clamped to 0..5000 ms, e.g. "9000" waits 5 s and "-3" does not wait;
            // text that is not a number is ignored.
            if (CLIParser.ConsumeArgument(CLIArgument.DELAY, ref timeMilliseconds))
            {
                if (int.TryParse(timeMilliseconds, out int resultTimeMs))
                    Thread.Sleep(Math.Max(0, Math.Min(5000, resultTimeMs)));
            }

            // Recorded after the optional sleep but before any child thread can call
            // InitChildThread.
            MainThreadId = Thread.CurrentThread.ManagedThreadId;

            // On windows, we need to scale the game rendering automatically so that there is no blurriness if the game window is set to such. This has no effect on Mac.
            DPIAwareness.SetAware();

            // Init lookup table for math functions
            EngineMath.InitLookupTables();

            // Makes sure to give us a pass on memory usage before launching the game.
            WorkingSetSize.SetWorkingSetSize(512 * megabyte, 1024 * megabyte);

            #region Engine Start
            // Init config file and save file
            try 
            { 
                // A failure here is only printed, and startup continues without save and config
                // files.
                Platform.InitializeInternals(); 
            }
            catch (Exception e)
            {
                Console.WriteLine("Can't initialize save/config files.");
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
            }

            // Relative asset paths then resolve against the executable folder whatever directory
            // the process was launched from.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);

            do
            {
                // Cleared before each run so that only a Restart call made during this run starts
                // another loop.
                mustRestart = false;
                // using disposes each engine before the next one is built, so a restart never has
                // two engines alive.
                using (EngineSystem engine = new EngineSystem())
                {
                    try
                    {
                        engine.Run();
                    }
                    catch (Exception e)
                    {
                        engine.Logger?.LogLine(e.Message);
                        engine.Logger?.LogLine(e.StackTrace);
                        // Rethrown once logged, which ends the loop; a crash never restarts.
                        throw;
                    }
                }
            } while (mustRestart);
            #endregion
        }
    }
}
