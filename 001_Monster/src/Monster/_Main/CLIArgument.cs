/*
 * Lists the command-line argument kinds, visible only within this assembly.
 */
using Monster.Engine;
using Monster.Scene;
using Monster.Scene.Reader;
using Monster.Scripting;
using Monster.Sounds;
using Microsoft.Xna.Framework;
using PlatformAPI;

namespace Monster._Main
{
    internal enum CLIArgument
    {
        LEVEL,
        RUNMOD,
        DISABLEMODS,
        DELAY
    }
}
