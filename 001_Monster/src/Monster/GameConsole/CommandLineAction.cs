using System;

namespace Monster.GameConsole
{
    /// <summary>
    /// Delegate of the command line tag action.
    /// </summary>
    /// <param name="id">ID of the tag action.</param>
    /// <param name="args">Array of input arguments.</param>
    /// <seealso cref="CommandLine"/>
    /// <seealso cref="CommandParser"/>
    /// <seealso cref="CommandParser.ArgumentValue"/>
    public delegate void CommandLineAction(int id, GameConsole.CommandParser.ArgumentValue[] args);
}
