using Monster.Engine;
using Monster.Engine.Components.Weapons;
using Monster.Memory;
using Monster.Properties;
using Monster.Scene;
using Monster.Scene.Reader;
using Monster.Scripting;
using Monster.Sounds;
using Microsoft.Xna.Framework;
using SharedTypes;
using Monster.Streaming.Sound;
using Monster.Tween;
using PlatformAPI;
using Monster.Drawing;
using static Monster.Maths.Geometry.Functions;
using static Monster.Tween.TweenLibAdvanced;
using Monster.IO;
using Monster.IO.extensions;
using SharedMonogameTypes;
using Monster.Scripting.Testing;

namespace Monster._Main
{
    /// <summary>
    /// Values follow declaration order from 0, so LEVEL is the default value.
    /// </summary>
    internal enum CLIArgument
    {
        LEVEL,
        RUNMOD,
        DISABLEMODS,
        DELAY
    }
}
