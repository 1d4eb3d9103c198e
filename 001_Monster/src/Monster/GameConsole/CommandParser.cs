/*
 * Turns entered console lines into calls of registered command actions. It subscribes to the
 * console's CommandLine and splits each line on whitespace not preceded by a backslash. It then
 * looks up the lowercased first word among commands registered with Add. Next it checks the
 * argument count against that command's range and fills the command's ArgumentValue array before
 * invoking its action. Conversion errors thrown by ArgumentValue, and any other exception from an
 * action, are caught and reported rather than escaping. Add also builds a description string for
 * each command from its ArgDesc list.
 */
using Monster.Engine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Monster.GameConsole
{
    public class CommandParser : DisposableResource
    {
        /// <summary>
        /// One positional argument: id is its 1-based position on the line, and value is the raw
        /// text, converted on demand by the properties below.
        /// </summary>
        public struct ArgumentValue
        {
            public int id;
            public string value;

            public ArgumentValue(int id, string value)
            {
                this.id = id;
                this.value = value;
            }

            public int IntValue
            {
                get
                {
                    // Uses int.TryParse with the current culture; a failure throws, and
                    // OnCommandEnter reports the message, such as "Argument 2 expects integer.".
                    if (int.TryParse(value, out int iValue))
                        return iValue;
                    throw new Exception("Argument " + id + " expects integer.");
                }
            }

            public float FloatValue
            {
                get
                {
                    if (float.TryParse(value, out float fValue))
                        return fValue;
                    throw new Exception("Argument " + id + " expects float.");
                }
            }

            public string StringValue
            {
                get { return value; }
            }

            public T GetEnumValue<T>() where T : struct
            {
                var type = typeof(T);
                if (type.IsEnum)
                {
                    // Input is matched against the enum names without regard to
                    // case.
                    if (Enum.TryParse(value, true, out T eValue))
                        return eValue;
                    else
                        throw new Exception("Argument " + id + " expects " + string.Join(", ", Enum.GetNames(type)));
                }
                // Reached when T is a struct but not an enum.
                throw new Exception("Expected enum.");
            }
        }

        /// <summary>
        /// A registered command accepts between minArguments and argumentValues.Length arguments;
        /// argumentValues is one array reused by every call.
        /// </summary>
        public class Command
        {
            public string description;
            public int minArguments;
            public ArgumentValue[] argumentValues;
            public CommandLineAction action;
        }

        readonly EngineSystem system;
        readonly CommandLine commandLine;
        readonly ConsoleDisplay consoleDisplay;

        readonly Dictionary<string, Command> commands = new Dictionary<string, Command>();
        /// <summary>
        /// Mnemonics in registration order, kept alongside the dictionary for listing.
        /// </summary>
        readonly List<string> mnemonics = new List<string>();

        /// <summary>
        /// Helper for Add: for example, Arg&lt;int&gt;("count") records the name and the int type,
        /// which picks the description's type tag.
        /// </summary>
        public static ArgDesc Arg<T>(string name) => new ArgDesc { name = name, type = typeof(T) };

        public CommandParser(EngineSystem system, ConsoleDisplay consoleDisplay)
        {
            this.system = system;
            this.consoleDisplay = consoleDisplay;
            commandLine = consoleDisplay.CommandLine;
            commandLine.OnCommandEnter += OnCommandEnter;
        }

        protected override void DisposeManaged()
        {
            commandLine.OnCommandEnter -= OnCommandEnter;
        }

        void OnCommandEnter(CommandLine sender, string command)
        {
            // Example: "give key\ card 2" splits into "give", "key\ card" and "2", because the
            // backslash stops the split at that space.
            var parts = Regex.Split(command.Trim(), @"(?<!\\)\s+", RegexOptions.Compiled);

            if (parts.Length == 0)
                return;

            var mnemonic = parts[0].ToLowerInvariant();

            if (commands.TryGetValue(mnemonic, out var t))
            {
                int argCount = parts.Length - 1;

                // Example: a command with minArguments 1 and two slots rejects 0 or 3 arguments
                // and reports that it expects 1 to 2.
                if (argCount < t.minArguments || argCount > t.argumentValues.Length)
                {
                    if (t.minArguments != t.argumentValues.Length)
                        Out.Error("Command", mnemonic, "expects", t.minArguments, "to", t.argumentValues.Length, "arguments, got", argCount);
                    else
                        Out.Error("Command", mnemonic, "expects", t.minArguments, "arguments, got", argCount);
                    return;
                }
                // Slots past argCount keep values from an earlier call, so actions must read only
                // the first argCount entries.
                for (int i = 1; i < parts.Length; ++i)
                {
                    int index = i - 1;
                    t.argumentValues[index].id = i;
                    // Removes the escaping backslash, so "key\ card" reaches the action as "key
                    // card".
                    t.argumentValues[index].value = Regex.Replace(parts[i], @"\\(\s)", "$1", RegexOptions.Compiled);
                }
                try
                {
                    t.action.Invoke(argCount, t.argumentValues);
                }
                catch (Exception e)
                {
                    Out.Error("An exception occured:", e.Message);
                    system.Logger.Log(e.StackTrace);
                }
            }
            else
            {
                Out.Error("Unknown command:", mnemonic);
            }
        }

        /// <summary>
        /// Add lowercased the keys, but this lookup uses mnemonic as given, so callers must pass
        /// the lowercase name.
        /// </summary>
        public string GetCommandDescription(string mnemonic)
        {
            if (commands.TryGetValue(mnemonic, out var t))
                return t.description;
            return "Unknown command: " + mnemonic;
        }

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<string> GetMnemonics()
        {
            return mnemonics;
        }

        /// <summary>
        /// With no minimum given, every declared argument is required.
        /// </summary>
        public void Add(string mnemonic, CommandLineAction action, params ArgDesc[] types)
        {
            Add(mnemonic, action, types.Length, types);
        }

        /// <summary>
        /// Mnemonics are stored lowercase, so names that differ only in case collide, and
        /// Dictionary.Add throws on a duplicate.
        /// </summary>
        public void Add(string mnemonic, CommandLineAction action, int minArguments, params ArgDesc[] types)
        {
            mnemonic = mnemonic.ToLowerInvariant();
            var c = new Command
            {
                argumentValues = new ArgumentValue[types.Length],
                description = GenerateDescription(mnemonic, minArguments, types),
                minArguments = minArguments,
                action = action
            };
            mnemonics.Add(mnemonic);
            commands.Add(mnemonic, c);
        }

        /// <summary>
        /// Builds the mnemonic followed by one bracketed block per argument; the separator and
        /// type-tag constants are marker strings inserted as they stand.
        /// </summary>
        string GenerateDescription(string mnemonic, int minArguments, ArgDesc[] types)
        {
            const string prefix = "";
            const string argsSeparator = @" ";
            const string argSeparator = "\u0380";
            const string argNameSeparator = "\u0370";
            const string argDescSeparator = "\u0380:";
            const string argTypeInteger = "\u03B0integer";
            const string argTypeFloat = "\u03C0float";
            const string argTypeString = "\u03A0string";
            const string argTypeEnum = "\u03D0";

            const string startOptionalBlock = "[?";
            const string startRequiredBlock = "[";
            const string endBlock = "]";

            var sb = prefix + mnemonic + argsSeparator;

            var args = new List<string>();

            int argc = 0;
            foreach (var t in types)
            {
                // Arguments at or past minArguments open with the optional-block marker, earlier
                // ones with the plain one.
                var part = argc >= minArguments ? startOptionalBlock : startRequiredBlock;

                part += argNameSeparator + t.name + argDescSeparator;

                // Types other than string, int, float and enums get no type tag; an enum gets all
                // its names joined by commas.
                if (t.type == typeof(string))
                    part += argTypeString;
                else if (t.type == typeof(int))
                    part += argTypeInteger;
                else if (t.type == typeof(float))
                    part += argTypeFloat;
                else if (t.type.IsEnum)
                    part += argTypeEnum + string.Join(",", Enum.GetNames(t.type));

                args.Add(part + argSeparator + endBlock);
                ++argc;
            }
            // Final string: prefix, mnemonic and a space, then argSeparator, the blocks joined by
            // spaces and a trailing argNameSeparator.
            return sb + argSeparator + string.Join(argsSeparator, args.ToArray()) + argNameSeparator;
        }

        public class ArgDesc
        {
            public string name;
            public Type type;
        }
    }
}
