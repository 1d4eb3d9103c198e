using System;
using System.Collections.Generic;

namespace Monster._Main
{
    /// <summary>
    /// Command line of the form "NAME [value] NAME [value] ...", where NAME is a CLIArgument
    /// (any case). The word after a name is its value unless it is itself a name. Each argument is
    /// consumed once, so for example LEVEL sends only the first LoadMenu to that level.
    /// </summary>
    internal static class CLIParser
    {
        private static readonly Dictionary<CLIArgument, string> arguments = new Dictionary<CLIArgument, string>();

        public static void Parse(string[] args)
        {
            arguments.Clear();
            for (int i = 0; i < args.Length; i++)
            {
                if (!TryGetArgument(args[i], out CLIArgument argument))
                    continue;
                string value = null;
                if (i + 1 < args.Length && !TryGetArgument(args[i + 1], out _))
                    value = args[++i];
                arguments[argument] = value;
            }
        }

        /// <summary>
        /// Numbers parse as enum values too, so only a name spelled out counts.
        /// </summary>
        private static bool TryGetArgument(string word, out CLIArgument argument)
        {
            return Enum.TryParse(word, true, out argument) && Enum.IsDefined(argument)
                && string.Equals(argument.ToString(), word, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True if the argument was given; it is removed either way.
        /// </summary>
        public static bool ConsumeArgument(CLIArgument argument)
        {
            return arguments.Remove(argument);
        }

        /// <summary>
        /// True only if the argument was given with a value, which is then written to value; an
        /// argument given without one is removed and value is left unchanged.
        /// </summary>
        public static bool ConsumeArgument(CLIArgument argument, ref string value)
        {
            if (!arguments.Remove(argument, out string given) || given == null)
                return false;
            value = given;
            return true;
        }
    }
}
