using System;

namespace Monster.GameConsole
{
    /// <summary>
    /// Delegate of the command line event.
    /// </summary>
    /// <param name="sender">Instance of the command line that handles the command.</param>
    /// <param name="command">Source of the command executed, including the target and all arguments.</param>
    /// <seealso cref="CommandLine"/>
    public delegate void CommandLineEvent(CommandLine sender, string command);
}
